/*
 * Builds one block of floor segments for a level layout and measures the rectangle it covers. The
 * constructor stores the start position and then calls one layout builder chosen by
 * DataRegionSizeType. Each builder sets type, dirtype, hvtype and firstFloorLength. It then fills
 * arr with DataFloor objects placed by offsets from pos, with rows 2 units apart.
 * SetWidthHighPivot derives pivot, width and high from the placed floors, and IsIntersect compares
 * two regions by those rectangles. So pos must be set before a builder runs, and the rectangle
 * only matches the floors after a builder has filled arr.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[SerializeField]
public class DataRegion
{
	//左下角坐标
	public Vector2 pivot;
	/// <summary>
	/// Start position of the region. Every builder places floor 0 here and offsets all other floors
	/// from it.
	/// </summary>
	public Vector3 pos;
	//块区域的高度
	public float high;
	//块区域的宽度
	public float width;

	/// <summary>
	/// Floors in build order, with index 0 at pos. SetWidthHighPivot reads the first and last
	/// entries for high, so the last entry is expected to be the topmost row.
	/// </summary>
	public DataFloor[] arr;
	/// <summary>
	/// Linked regions. AddNode caps this list at three entries.
	/// </summary>
	public List<DataRegion> nodeList;
	//所在的行数
	public int lineNumber = 0;
	//该块中的标号
	public int number= 0;
	//第一层楼的 长度
	public float firstFloorLength=0;
	//横向 还是 纵向

	public HV hvtype;
	/// <summary>
	/// LEFT, RIGHT or MID as chosen by the builder. MID makes SetWidthHighPivot pad the rectangle
	/// by 4 on each side.
	/// </summary>
	public DIR dirtype;
	/// <summary>
	/// Set inside the builder that ran, not copied straight from the constructor argument.
	/// </summary>
	public DataRegionSizeType type;

	/// <summary>
	/// type picks exactly one builder. It must be one of the values handled below, because
	/// SetWidthHighPivot reads arr and only a builder fills arr.
	/// </summary>
	public DataRegion(DataRegionSizeType type, Vector3 pos)
	{
		nodeList = new List<DataRegion>();
		// Must run before the builder, since every builder computes floor positions from pos.
		SetPos(pos);
		if (type == DataRegionSizeType.LEVEL_1)
		{
			Level1();
		}
		else if (type == DataRegionSizeType.V_M_长10_10层)
		{
			Size1();
		}
		else if (type == DataRegionSizeType.SIZE2_Left)
		{
			Size2_Left();
		}
		else if (type == DataRegionSizeType.SIZE2_Right)
		{
			Size2_Right();
		}
		else if (type == DataRegionSizeType.SIZE3)
		{
			Size3();
		}
		else if (type == DataRegionSizeType.SIZE4_Left)
		{
			Size4_Left();
		}
		else if (type == DataRegionSizeType.SIZE4_Right)
		{
			Size4_Right();
		}
		else if (type == DataRegionSizeType.SIZE5)
		{
			Size5();
		}
		else if (type == DataRegionSizeType.SIZE6_Left)
		{
			Size6_Left();
		}
		else if (type == DataRegionSizeType.SIZE6_Right)
		{
			Size6_Right();
		}
		else if (type == DataRegionSizeType.SIZE7_Left)
		{
			Size7_Left();
		}
		else if (type == DataRegionSizeType.SIZE7_Right)
		{
			Size7_Right();
		}
		else if (type == DataRegionSizeType.SIZE8)
		{
			Size8();
		}
		else if (type == DataRegionSizeType.END)
		{
			End();
		}
		else if (type == DataRegionSizeType.BOTTOM)
		{
			Bottom();
		}
		else if (type == DataRegionSizeType.V_M_长10_5层)
		{
			V_M_长10_5层();
		}
		else if (type == DataRegionSizeType.V_M_长10_4层)
		{
			V_M_长10_4层();
		}
		else if (type == DataRegionSizeType.V_M_长10_3层)
		{
			V_M_长10_3层();
		}
		else if (type == DataRegionSizeType.H_L_长5_5层)
		{
			H_L_长5_5层();
		}
		else if (type == DataRegionSizeType.H_R_长5_5层)
		{
			H_R_长5_5层();

		}
		else if (type == DataRegionSizeType.V_L_长5_5层)
		{
			V_L_长5_5层();

		}
		else if (type == DataRegionSizeType.V_R_长5_5层)
		{
			V_R_长5_5层();
		}
		else if (type == DataRegionSizeType.TOP)
		{
			Top();
		}
		else if (type == DataRegionSizeType.H_R_长3_3层)
		{
			H_R_长3_3层();

		}
		else if (type == DataRegionSizeType.H_L_长3_3层)
		{
			H_L_长3_3层();

		}
		else if (type == DataRegionSizeType.V_M_长10_6层)
		{
			V_M_长10_6层();

		}
		else if (type == DataRegionSizeType.V_M_长10_7层)
		{
			V_M_长10_7层();

		}
		else if (type == DataRegionSizeType.H_L_1)
		{
			H_L_1();
		}
		else if (type == DataRegionSizeType.H_R_1)
		{
			H_R_1();
		}
		else if (type == DataRegionSizeType.V_M_长3_6层)
		{
			V_M_长3_6层();
		}
		else if (type == DataRegionSizeType.H_L_6层_1)
		{
			H_L_6层_1();
		}
		else if (type == DataRegionSizeType.H_R_2)
		{
			H_R_2();
		}
		// Runs after the builder so the rectangle reflects the floors just placed.
		SetWidthHighPivot();

	}
	public void SetNumber(int number)
	{
		this.number = number;
	}
	/// <summary>
	/// Accepts a node only while the list holds 0, 1 or 2 entries, so at most three nodes are kept.
	/// A fourth or later call is ignored without notice.
	/// </summary>
	public void AddNode(DataRegion node)
	{
		if (nodeList.Count <= 2)
		{
			nodeList.Add(node);
		}
	}
	/// <summary>
	/// Only stores the point. Floors already built keep the positions they were given, so this
	/// affects layout only when called before a builder, as the constructor does.
	/// </summary>
	public void SetPos(Vector3 startPosition)
	{
		this.pos = startPosition;
	}
	/// <summary>
	/// Six floors of length 10 stacked straight up from pos at heights 0, 2, ..., 10. Top, Size8
	/// and V_M_长10_6层 produce the same layout under their own type.
	/// </summary>
	public void Bottom()
	{
		type = DataRegionSizeType.BOTTOM;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数6
		arr = new DataFloor[6];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			// Row i sits 2*i above pos with no horizontal shift.
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}

	public void Top()
	{
		type = DataRegionSizeType.TOP;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数6
		arr = new DataFloor[6];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}

	/// <summary>
	/// Five straight-up floors of length 10, so the top row is 8 above pos.
	/// </summary>
	public void V_M_长10_5层()
	{
		type = DataRegionSizeType.V_M_长10_5层;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数5
		arr = new DataFloor[5];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}

	/// <summary>
	/// Three straight-up floors of length 10, with the top row 4 above pos.
	/// </summary>
	public void V_M_长10_3层()
	{
		type = DataRegionSizeType.V_M_长10_3层;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数3
		arr = new DataFloor[3];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}

	/// <summary>
	/// Four straight-up floors of length 10, with the top row 6 above pos.
	/// </summary>
	public void V_M_长10_4层()
	{
		type = DataRegionSizeType.V_M_长10_4层;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数4
		arr = new DataFloor[4];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}

	public void V_M_长10_6层()
	{
		type = DataRegionSizeType.V_M_长10_6层;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数6
		arr = new DataFloor[6];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}
	/// <summary>
	/// Seven straight-up floors of length 10, with the top row 12 above pos.
	/// </summary>
	public void V_M_长10_7层()
	{
		type = DataRegionSizeType.V_M_长10_7层;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数7
		arr = new DataFloor[7];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}
	/// <summary>
	/// Staircase going left: each row rises 2 and shifts 5 left, except the top row, which keeps
	/// the previous row's shift. With pos at the origin, the floor x values are 0, -5, -10, -15,
	/// -15 at heights 0, 2, 4, 6, 8.
	/// </summary>
	public void H_L_长5_5层()
	{
		type = DataRegionSizeType.H_L_长5_5层;
		dirtype = DIR.LEFT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5f;
		arr = new DataFloor[5];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos + Vector3.left * i * 5f;
			// Using (i - 1) instead of i puts the top floor directly above the one below it rather
			// than one more step out.
			if (i == arr.Length - 1)
			{
				p = Vector3.up * 2 * i + Vector3.left * (i - 1) * 5f + pos;
			}
			arr[i].Init(p, 5);

		}
	}

	/// <summary>
	/// Mirror of H_L_长5_5层 to the right. From the origin, the x values are 0, 5, 10, 15, 15, so the
	/// top two rows are aligned.
	/// </summary>
	public void H_R_长5_5层()
	{
		type = DataRegionSizeType.H_R_长5_5层;
		dirtype = DIR.RIGHT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5f;
		arr = new DataFloor[5];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();

			Vector3 p = Vector3.up * 2 * i + pos + Vector3.right * i * 5f;

			if (i == arr.Length - 1)
			{
				p = Vector3.up * 2 * i + Vector3.right * (i - 1) * 5f + pos;
			}

			arr[i].Init(p, 5);

		}
	}

	/// <summary>
	/// Five floors of length 5 that lean left by only 0.5 per row, so floor 4 sits at x -2, y 8
	/// relative to pos.
	/// </summary>
	public void V_L_长5_5层()
	{
		type = DataRegionSizeType.V_L_长5_5层;
		dirtype = DIR.LEFT;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 5f;
		//层数5
		arr = new DataFloor[5];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.left * i * 0.5f + pos;

			arr[i].Init(p, 5);
		}
	}

	/// <summary>
	/// Right-leaning counterpart of V_L_长5_5层. Floor 4 ends at x +2, y 8.
	/// </summary>
	public void V_R_长5_5层()
	{
		type = DataRegionSizeType.V_R_长5_5层;
		dirtype = DIR.RIGHT;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 5f;
		//层数5
		arr = new DataFloor[5];
		for (int i = 0; i < arr.Length; i++)
		{

			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.right * i * 0.5f + pos;
			arr[i].Init(p, 5);
		}
	}

	/// <summary>
	/// Eleven straight-up floors of length 10, topping out 20 above pos. End builds the identical
	/// stack.
	/// </summary>
	public void Level1()
	{
		type = DataRegionSizeType.LEVEL_1;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数11
		arr = new DataFloor[11];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}

	/// <summary>
	/// Builder for V_M_长10_10层: ten straight-up floors of length 10, with the top row 18 above pos.
	/// </summary>
	public void Size1()
	{
		type = DataRegionSizeType.V_M_长10_10层;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数10
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;
			arr[i].Init(p, 10);
		}
	}
	//向左严格的楼梯递减
	public void Size2_Left()
	{
		// Ten length-10 floors stepping 10 left per row. The last row reuses the ninth row's
		// shift, so from the origin floors 8 and 9 both sit at x -80, at heights 16 and 18.
		type = DataRegionSizeType.SIZE2_Left;
		dirtype = DIR.LEFT;
		hvtype = HV.HORIZONTAL;
		//水平方向
		firstFloorLength = 10f;
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.left * i * 10f + pos;

			if (i == arr.Length - 1)
			{
				p = Vector3.up * 2 * i + Vector3.left * (i - 1) * 10f + pos;
			}
			arr[i].Init(p, 10);
		}
	}

	/// <summary>
	/// Right-hand mirror of Size2_Left, ending with floors 8 and 9 both at x +80.
	/// </summary>
	public void Size2_Right()
	{
		type = DataRegionSizeType.SIZE2_Right;
		dirtype = DIR.RIGHT;
		hvtype = HV.HORIZONTAL;
		//水平方向
		firstFloorLength = 10f;
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.right * i * 10f + pos;

			if (i == arr.Length - 1)
			{
				p = Vector3.up * 2 * i + Vector3.right * (i - 1) * 10f + pos;
			}
			arr[i].Init(p, 10);
		}
	}
	/// <summary>
	/// Ten straight-up floors, each only 5 long, unlike the length-10 MID stacks.
	/// </summary>
	public void Size3()
	{
		type = DataRegionSizeType.SIZE3;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		firstFloorLength = 5f;
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 5);
		}
	}

	/// <summary>
	/// Ten rows leaning left 1 per row. The test on (i + 1) % 2 together with i != 0 gives length 7
	/// to even indices 2, 4, 6, 8, while indices 0, 1, 3, 5, 7, 9 get length 5.
	/// </summary>
	public void Size4_Left()
	{
		type = DataRegionSizeType.SIZE4_Left;
		dirtype = DIR.LEFT;
		hvtype = HV.VERTICAL;
		firstFloorLength = 5f;
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.left * i + pos;

			if ((i + 1) % 2 != 0 && i != 0)
			{
				arr[i].Init(p, 7);
			}
			else
			{
				arr[i].Init(p, 5);
			}

		}
	}

	/// <summary>
	/// Right-leaning mirror of Size4_Left with the same alternation of lengths 7 and 5.
	/// </summary>
	public void Size4_Right()
	{
		type = DataRegionSizeType.SIZE4_Right;
		dirtype = DIR.RIGHT;
		hvtype = HV.VERTICAL;
		firstFloorLength = 5f;
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.right * i + pos;


			if ((i + 1) % 2 != 0 && i != 0)
			{
				arr[i].Init(p, 7);
			}
			else
			{
				arr[i].Init(p, 5);
			}

		}
	}

	/// <summary>
	/// Ten straight-up floors of length 8.
	/// </summary>
	public void Size5()
	{
		type = DataRegionSizeType.SIZE5;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 8f;
		//层数10
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 8);
		}
	}

	/// <summary>
	/// Same staircase shape as Size2_Left, but with length-5 floors and 5-unit steps. Floors 8 and
	/// 9 end at x -40.
	/// </summary>
	public void Size6_Left()
	{
		type = DataRegionSizeType.SIZE6_Left;
		dirtype = DIR.LEFT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5f;
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.left * i * 5f + pos;

			if (i == arr.Length - 1)
			{
				p = Vector3.up * 2 * i + Vector3.left * (i - 1) * 5f + pos;
			}
			arr[i].Init(p, 5);
		}
	}
	/// <summary>
	/// Mirror of Size6_Left, with floors 8 and 9 ending at x +40.
	/// </summary>
	public void Size6_Right()
	{
		type = DataRegionSizeType.SIZE6_Right;
		dirtype = DIR.RIGHT;
		hvtype = HV.HORIZONTAL;
		//水平方向
		firstFloorLength = 5f;
		//层数10
		arr = new DataFloor[10];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + Vector3.right * i * 5f + pos;

			if (i == arr.Length - 1)
			{
				p = Vector3.up * 2 * i + Vector3.right * (i - 1) * 5f + pos;
			}
			arr[i].Init(p, 5);
		}
	}

	/// <summary>
	/// Fourteen hand-placed floors instead of a formula. The rows do not rise steadily: floor 1
	/// shares height 0 with floor 0, floor 5 is at 4 below floor 4's 6, and floors 10 and 11 share
	/// 14. The last floor is still the highest at 18, so high comes out as 18. Size7_Right uses the
	/// same numbers mirrored to the right.
	/// </summary>
	public void Size7_Left()
	{
		type = DataRegionSizeType.SIZE7_Left;
		dirtype = DIR.LEFT;
		hvtype = HV.HORIZONTAL;
		//水平方向
		firstFloorLength = 8;
		//层数
		arr = new DataFloor[14];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.up * 2 * i + pos;
				arr[i].Init(p, 8);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.left * 7 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.left * 7 + Vector3.up * 2 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.left * 8.5f + Vector3.up * 4 + pos;
				arr[i].Init(p, 7);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.left * 14 + Vector3.up * 6 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.left * 20 + Vector3.up * 4 + pos;
				arr[i].Init(p, 8);
			}

			else if (i == 6)
			{
				Vector3 p = Vector3.left * 22 + Vector3.up * 6 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 7)
			{
				Vector3 p = Vector3.left * 28 + Vector3.up * 8 + pos;
				arr[i].Init(p, 6);
			}
			else if (i == 8)
			{
				Vector3 p = Vector3.left * 32 + Vector3.up * 10 + pos;
				arr[i].Init(p, 10);
			}
			else if (i == 9)
			{
				Vector3 p = Vector3.left * 34.5f + Vector3.up * 12 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 10)
			{
				Vector3 p = Vector3.left * 39 + Vector3.up * 14 + pos;
				arr[i].Init(p, 4);

			}
			else if (i == 11)
			{
				Vector3 p = Vector3.left * 44 + Vector3.up * 14 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 12)
			{
				Vector3 p = Vector3.left * 50 + Vector3.up * 16 + pos;
				arr[i].Init(p, 8);
			}
			else if (i == 13)
			{
				Vector3 p = Vector3.left * 50 + Vector3.up * 18 + pos;
				arr[i].Init(p, 8);
			}
		}
	}

	/// <summary>
	/// Same fourteen offsets and lengths as Size7_Left, with right in place of left.
	/// </summary>
	public void Size7_Right()
	{
		type = DataRegionSizeType.SIZE7_Right;
		dirtype = DIR.RIGHT;
		hvtype = HV.HORIZONTAL;
		//水平方向
		firstFloorLength = 8;
		//层数
		arr = new DataFloor[14];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.up * 2 * i + pos;
				arr[i].Init(p, 8);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.right * 7 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.right * 7 + Vector3.up * 2 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.right * 8.5f + Vector3.up * 4 + pos;
				arr[i].Init(p, 7);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.right * 14 + Vector3.up * 6 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.right * 20 + Vector3.up * 4 + pos;
				arr[i].Init(p, 8);
			}

			else if (i == 6)
			{
				Vector3 p = Vector3.right * 22 + Vector3.up * 6 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 7)
			{
				Vector3 p = Vector3.right * 28 + Vector3.up * 8 + pos;
				arr[i].Init(p, 6);
			}
			else if (i == 8)
			{
				Vector3 p = Vector3.right * 32 + Vector3.up * 10 + pos;
				arr[i].Init(p, 10);
			}
			else if (i == 9)
			{
				Vector3 p = Vector3.right * 34.5f + Vector3.up * 12 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 10)
			{
				Vector3 p = Vector3.right * 39 + Vector3.up * 14 + pos;
				arr[i].Init(p, 4);

			}
			else if (i == 11)
			{
				Vector3 p = Vector3.right * 44 + Vector3.up * 14 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 12)
			{
				Vector3 p = Vector3.right * 50 + Vector3.up * 16 + pos;
				arr[i].Init(p, 8);
			}
			else if (i == 13)
			{
				Vector3 p = Vector3.right * 50 + Vector3.up * 18 + pos;
				arr[i].Init(p, 8);
			}
		}
	}

	/// <summary>
	/// Six straight-up floors of length 10, the same layout as Bottom and Top.
	/// </summary>
	public void Size8()
	{
		type = DataRegionSizeType.SIZE8;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数6
		arr = new DataFloor[6];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}

	}
	/// <summary>
	/// Seven hand-placed floors. Five sit at ground level at 0, 5.5, 10, 14.5 and 20 to the right.
	/// Floors 5 and 6 then rise 2 per row while shifting 2 right, topping out at height 4.
	/// </summary>
	public void H_R_长3_3层()
	{
		type = DataRegionSizeType.H_R_长3_3层;
		dirtype = DIR.RIGHT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5;
		//层数
		arr = new DataFloor[7];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.zero + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.right * 5.5f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.right * 10f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.right * 14.5f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.right * 20f + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.right * 22f + Vector3.up * 2 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 6)
			{
				Vector3 p = Vector3.right * 24f + Vector3.up * 4 + pos;
				arr[i].Init(p, 5);
			}
		}
	}

	/// <summary>
	/// Leftward version of H_R_长3_3层 with one extra floor. Floor 7 stands directly above floor 6 at
	/// x -24, so this layout tops out at 6 instead of 4.
	/// </summary>
	public void H_L_长3_3层()
	{
		type = DataRegionSizeType.H_L_长3_3层;
		dirtype = DIR.LEFT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5;
		arr = new DataFloor[8];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.zero + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.left * 5.5f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.left * 10 + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.left * 14.5f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.left * 20 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.left * 22 + Vector3.up * 2 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 6)
			{
				Vector3 p = Vector3.left * 24 + Vector3.up * 4 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 7)
			{
				Vector3 p = Vector3.left * 24 + Vector3.up * 6 + pos;
				arr[i].Init(p, 5);
			}
		}
	}

	/// <summary>
	/// Eight hand-placed floors zigzagging left at heights 0, 2, 0, 2, 2, 4, 6, 8. The last floor
	/// is the highest and is 10 long, so high becomes 8.
	/// </summary>
	public void H_L_1()
	{
		type = DataRegionSizeType.H_L_1;
		dirtype = DIR.LEFT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5;
		arr = new DataFloor[8];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.zero + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.up * 2 + Vector3.left * 4 + pos;
				arr[i].Init(p, 2);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.left * 8 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.left * 9 + Vector3.up * 2 + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.left * 13 + Vector3.up * 2 + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.left * 8.5f + Vector3.up * 4 + pos;
				arr[i].Init(p, 2);
			}
			else if (i == 6)
			{
				Vector3 p = Vector3.left * 12.5f + Vector3.up * 6 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 7)
			{
				Vector3 p = Vector3.left * 12.5f + Vector3.up * 8 + pos;
				arr[i].Init(p, 10);
			}
		}
	}

	/// <summary>
	/// Nine floors of length 3 to 5 going right in a wave, at heights 0, 2, 4, 2, 0, 2, 4, then 6
	/// and 8 stacked at x 21. firstFloorLength is 3 here, matching floor 0.
	/// </summary>
	public void H_R_1()
	{
		type = DataRegionSizeType.H_R_1;
		dirtype = DIR.RIGHT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 3;
		arr = new DataFloor[9];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.zero + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.up * 2 + Vector3.right * 3.5f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.up * 4 + Vector3.right * 7 + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.up * 2 + Vector3.right * 10.5f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.right * 14 + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.up * 2 + Vector3.right * 17.5f + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 6)
			{
				Vector3 p = Vector3.up * 4f + Vector3.right * 21 + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 7)
			{
				Vector3 p = Vector3.up * 6 + Vector3.right * 21 + pos;
				arr[i].Init(p, 4);
			}
			else if (i == 8)
			{
				Vector3 p = Vector3.up * 8 + Vector3.right * 21 + pos;
				arr[i].Init(p, 5);
			}
		}
	}

	/// <summary>
	/// Six straight-up floors of length 3.
	/// </summary>
	public void V_M_长3_6层()
	{
		type = DataRegionSizeType.V_M_长3_6层;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		firstFloorLength = 3;
		arr = new DataFloor[6];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;
			arr[i].Init(p, 3);
		}
	}

	/// <summary>
	/// Six rows stepping 2 left per row, up to a shift of 8. Floor 5 keeps floor 4's shift of 8 but
	/// is 6 long instead of 5.
	/// </summary>
	public void H_L_6层_1()
	{
		type = DataRegionSizeType.H_L_6层_1;
		dirtype = DIR.LEFT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5;
		arr = new DataFloor[6];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.zero + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.up * 2 * i + Vector3.left * 2 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.up * 2 * i + Vector3.left * 4 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.up * 2 * i + Vector3.left * 6 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.up * 2 * i + Vector3.left * 8 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.up * 2 * i + Vector3.left * 8 + pos;
				arr[i].Init(p, 6);
			}
		}
	}

	/// <summary>
	/// Seven hand-placed floors rising to the right. Floors 2 and 3 share height 4, and floors 4
	/// and 5 share height 6. The last floor is at 24 right and 8 up.
	/// </summary>
	public void H_R_2()
	{
		type = DataRegionSizeType.H_R_2;
		dirtype = DIR.RIGHT;
		hvtype = HV.HORIZONTAL;
		firstFloorLength = 5;
		arr = new DataFloor[7];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			if (i == 0)
			{
				Vector3 p = Vector3.zero + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 1)
			{
				Vector3 p = Vector3.up * 2 + Vector3.right * 3 + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 2)
			{
				Vector3 p = Vector3.up * 4 + Vector3.right * 4 + pos;
				arr[i].Init(p, 3);
			}
			else if (i == 3)
			{
				Vector3 p = Vector3.up * 4 + Vector3.right * 10.5f + pos;
				arr[i].Init(p, 8);
			}
			else if (i == 4)
			{
				Vector3 p = Vector3.up * 6 + Vector3.right * 16f + pos;
				arr[i].Init(p, 2);
			}
			else if (i == 5)
			{
				Vector3 p = Vector3.up * 6 + Vector3.right * 21f + pos;
				arr[i].Init(p, 5);
			}
			else if (i == 6)
			{
				Vector3 p = Vector3.up * 8 + Vector3.right * 24f + pos;
				arr[i].Init(p, 8);
			}
		}
	}

	/// <summary>
	/// Eleven straight-up floors of length 10, the same as Level1.
	/// </summary>
	public void End()
	{
		type = DataRegionSizeType.END;
		dirtype = DIR.MID;
		hvtype = HV.VERTICAL;
		//水平方向
		firstFloorLength = 10f;
		//层数11
		arr = new DataFloor[11];
		for (int i = 0; i < arr.Length; i++)
		{
			arr[i] = new DataFloor();
			Vector3 p = Vector3.up * 2 * i + pos;

			arr[i].Init(p, 10);
		}
	}

	public void SetWidthHighPivot()
	{
		// Height is only the difference between the last and first floors' y. It assumes arr ends
		// on the highest row and adds no floor thickness.
		high = arr[arr.Length - 1].posFloor.y - arr[0].posFloor.y;
		//长方形宽度为最左的点(包括地板) 到最右(包括地板)的绝对值
		float minX = arr[0].posFloor.x;
		float maxX = arr[0].posFloor.x;
		int minXIndex = 0;
		int maxXIndex = 0;
		//先求最大，最小的横坐标数
		for (int i = 1; i < arr.Length; i++)
		{

			float px = arr[i].posFloor.x;
			// With <=, a tie moves the index to the later floor, so in a straight stack minXIndex
			// ends on the last floor.
			if (px <= minX)
			{
				minX = px;
				minXIndex = i;
			}
		}
		for (int i = 1; i < arr.Length; i++)
		{
			float px = arr[i].posFloor.x;
			// Same tie rule with >=, so a straight stack also ends with maxXIndex on the last
			// floor. Index 0 is kept only when every other floor lies strictly left of it.
			if (px >= maxX)
			{
				maxX = px;
				maxXIndex = i;
			}
		}
		//找出最小最大要加上或减去距离地板的一半的长度
		minX -= arr[minXIndex].arr.Length * 0.5f;
		maxX += arr[maxXIndex].arr.Length * 0.5f;
		width = Mathf.Abs(maxX - minX);
		// In a straight stack both extremes are the last floor, so maxX equals minX only when that
		// floor's arr is empty. In that case floor 0's arr length is used as the width.
		if (maxX == minX)
		{
			width = arr[0].arr.Length;
		}
		float x = minX;
		float y = arr[0].posFloor.y;
		pivot = new Vector2(x, y);
		// MID stacks get 4 units of margin on each side. For V_M_长10_5层 with pos at the origin and
		// L the arr length of floor 4, width becomes L + 8, pivot becomes (-L/2 - 4, 0), and high
		// is 8.
		if (dirtype == DIR.MID)
		{
			width += 8;
			pivot = new Vector2(x - 4, y);
		}
	}

	//是否相交返回true
	public bool IsIntersect(DataRegion other)
	{
		// Treats each region as the rectangle that starts at pivot and spans width to the right
		// and high upward.
		float x1 = this.pivot.x;
		float y1 = this.pivot.y;
		float w1 = this.width;
		float h1 = this.high;

		float x2 = other.pivot.x;
		float y2 = other.pivot.y;
		float w2 = other.width;
		float h2 = other.high;

		// Each test returns false when one rectangle lies wholly on one side of the other. Edges
		// that only touch count as apart: with A at x 0 and width 10 and B at x 10, x1 + w1 <= x2
		// holds and the result is false.
		if (x1 >= x2 && x1 >= x2 + w2) { return false; }

		if (x1 <= x2 && x1 + w1 <= x2) { return false; }

		if (y1 >= y2 && y1 >= y2 + h2) { return false; }

		if (y1 <= y2 && y1 + h1 <= y2) { return false; }

		// Reached only when the spans overlap on both axes by a positive amount.
		return true;
	}
}
