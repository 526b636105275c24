/*
 * Builds one section of the game map as a list of GameFloor rows. Each row is instantiated from
 * GameRoot.Instance.gameFloor_prebfa as a child of this object and shaped by GameFloor calls such
 * as Init, Close, Close_Left, ChangeType, SetItemNoActive and SetScale0. Dispatchers like Bottom,
 * Top, the Func_V_M_ groups, Level1, Size1, Size5 and End pick one hand-written layout with
 * UnityEngine.Random. Each layout fills arr_Child, records regionName or name, and may copy hvType
 * and dirType from the DataRegion handed in through SetDataRegion, so SetDataRegion has to come
 * first. Layouts may also spawn GameRunningMan objects and sphere props, and many finish with
 * SetPivotAndWidthHigh so Func_是否相交 can test two regions' rectangles for overlap.
 * CloseFloorAndShowFloor runs once per arming and grows pieces some layouts hid at build time,
 * while ResetGameRegion hides them again, returns props to their start positions and re-arms that
 * guard for those layouts.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Everything a layout creates is instantiated with this object's transform as parent: floors,
/// running men, props and the end character. Only the Top and Bottom pieces from MakeTop and
/// MakeBottom go under GameRoot.Instance.gameMap instead, so they do not follow this object when it
/// moves.
/// </summary>
public class GameRegion : MonoBehaviour
{  //小地图

    //区域
    public RegionName regionName;
    /// <summary>
    /// Layout tag written by the Level1, Size and End builders. Declaring a field called name hides
    /// the name property inherited from UnityEngine.Object, so assigning it leaves the GameObject's
    /// own name unchanged. CloseFloorAndShowFloor and ResetGameRegion compare it against literal
    /// strings such as "Size8" and "Size1_14", so a tag renamed in a builder must be renamed there
    /// as well.
    /// </summary>
    public string name;
    //区域子

    public GameFloor[] arr_Child;

    /// <summary>
    /// World position last handed to SetStartPosition; the transform is moved to the same point at
    /// that time.
    /// </summary>
    public Vector3 Pos;

    /// <summary>
    /// number and lineNumber are stored exactly as SetStartPosition receives them, with no range
    /// check.
    /// </summary>
    public int number;
    public int lineNumber;

    /// <summary>
    /// Copied from data.hvtype by most builders when data is set. Level1_1, Level1_2, End1, End2
    /// and Size1_5 to Size1_11 write HV.VERTICAL here directly instead, and Size1 copies from data
    /// again after its variant has run.
    /// </summary>
    public HV hvType;

    /// <summary>
    /// Copied from data.dirtype together with hvType; layouts that set hvType directly leave this
    /// one untouched.
    /// </summary>
    public DIR dirType;

    [SerializeField]
    public DataRegion data;

    public GameNumber yellowNumber;

    /// <summary>
    /// Created by SetEndPlayer. ChangeEndCharter calls through it without a null check, so
    /// SetEndPlayer must have run first.
    /// </summary>
    private EndCharter endChar;
    List<GameRunningMan> manList = new List<GameRunningMan>();

    /// <summary>
    /// Sphere props made by CreatProp in Size1_11, Size1_13 and Size3_3; every other layout leaves
    /// them null, which ResetGameRegion checks before moving them.
    /// </summary>
    public GameProp left;
    public GameProp right;

    /// <summary>
    /// Positions the props were created at. ResetGameRegion writes them back into the props'
    /// localPosition to return them to their start.
    /// </summary>
    public Vector3 left_startPos;
    public Vector3 right_startPos;

    /// <summary>
    /// One-shot guard for CloseFloorAndShowFloor. Only ResetGameRegion clears it, and only inside
    /// its branches for the six layouts that hide pieces; for any other layout a second call
    /// returns at once, even after a reset.
    /// </summary>
    bool closed;

    /// <summary>
    /// high, width and pivot describe the region's axis-aligned rectangle as computed by
    /// SetPivotAndWidthHigh, and Func_是否相交 reads them on both regions. Layouts that never call
    /// SetPivotAndWidthHigh leave all three at their previous values.
    /// </summary>
    public float high;
    public float width;
    public Vector2 pivot;

    private void Awake()
    {
    }

    /// <summary>
    /// Only stores the reference. hvType and dirType pick it up when a builder runs, so call this
    /// before the builder and not after.
    /// </summary>
    public void SetDataRegion(DataRegion data)
    {
        this.data = data;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Moves the whole region, and with it every child floor, by setting the world position; number
    /// and lineNumber are stored alongside for callers to read.
    /// </summary>
    public void SetStartPosition(Vector3 startPosition, int number, int lineNumber)
    {
        Pos = startPosition;
        transform.position = Pos;
        this.number = number;

        this.lineNumber = lineNumber;
    }

    /// <summary>
    /// Places the current style's Top piece at the top floor's world position and flags that floor
    /// as the end. It needs a built, non-empty arr_Child, since it indexes the last element. The
    /// position is read once and the piece is parented to gameMap, so moving the region later does
    /// not carry the piece along.
    /// </summary>
    public void MakeTop()
    {
        //顶部停止区域

        Vector3 pos = arr_Child[arr_Child.Length - 1].transform.position;

        // The three branches differ only in the resource folder they load from. When curStyle
        // matches none of them nothing is spawned, but the end flag below is still set on the top
        // row.
        if (GameRoot.Instance.curStyle == MapStyleType.Style1)
        {
            GameObject prefab = DD.DDResourcesDD.Load<GameObject>("Style1/Top");
            GameObject go = GameObject.Instantiate(prefab, GameRoot.Instance.gameMap.transform);
            go.transform.position = pos;
        }
        else if (GameRoot.Instance.curStyle == MapStyleType.Style2)
        {
            GameObject prefab = DD.DDResourcesDD.Load<GameObject>("Style2/Top");
            GameObject go = GameObject.Instantiate(prefab, GameRoot.Instance.gameMap.transform);
            go.transform.position = pos;
        }
        else if (GameRoot.Instance.curStyle == MapStyleType.Style3)
        {
            GameObject prefab = DD.DDResourcesDD.Load<GameObject>("Style3/Top");
            GameObject go = GameObject.Instantiate(prefab, GameRoot.Instance.gameMap.transform);
            go.transform.position = pos;
        }

        // Set whatever the style, so the top row is marked as the end even when no Top piece
        // exists.
        arr_Child[arr_Child.Length - 1].end = true;
    }
    /// <summary>
    /// Spawns the style's Bottom piece under gameMap. It needs neither arr_Child nor this region's
    /// position, so it can be called before any layout is built.
    /// </summary>
    public void MakeBottom()
    {


        if (GameRoot.Instance.curStyle == MapStyleType.Style1)
        {
            GameObject prefab = DD.DDResourcesDD.Load<GameObject>("Style1/Bottom");
            GameObject go = GameObject.Instantiate(prefab, GameRoot.Instance.gameMap.transform);
            // Vector3.down * 2 is world (0, -2, 0); the point is fixed and ignores where this
            // region or its floors are.
            go.transform.position = Vector3.down * 2;

        }
        else if (GameRoot.Instance.curStyle == MapStyleType.Style2)
        {
            GameObject prefab = DD.DDResourcesDD.Load<GameObject>("Style2/Bottom");
            GameObject go = GameObject.Instantiate(prefab, GameRoot.Instance.gameMap.transform);
            go.transform.position = Vector3.down * 2;
        }
        else if (GameRoot.Instance.curStyle == MapStyleType.Style3)
        {
            GameObject prefab = DD.DDResourcesDD.Load<GameObject>("Style3/Bottom");
            GameObject go = GameObject.Instantiate(prefab, GameRoot.Instance.gameMap.transform);
            go.transform.position = Vector3.down * 2;
        }
    }

    /// <summary>
    /// Puts the end character 0.1 units above the top floor's world position. The character is
    /// parented to this region and gets that position and the sex through Init, so arr_Child must
    /// already be built.
    /// </summary>
    public void SetEndPlayer(PlayerSex sex)
    {
        // Read from the floor's transform, so the result follows wherever Init and
        // SetStartPosition have placed the top row by now.
        Vector3 pos = arr_Child[arr_Child.Length - 1].transform.position + Vector3.up * 0.1f;
        endChar = GameObject.Instantiate(GameRoot.Instance.endCharter_prefab, transform);
        endChar.Init(pos, sex);

    }

    /// <summary>
    /// Forwards the new sex to the character made by SetEndPlayer; see the precondition on endChar.
    /// </summary>
    public void ChangeEndCharter(PlayerSex sex)
    {
        endChar.ChangeOPModel(sex);
    }





    #region 
    public void Bottom()
    {
        // The integer form of Random.Range excludes its upper bound, so num is 0 to 3 and each of
        // the four bottom layouts has a one in four chance; the default case cannot be reached.
        int num = UnityEngine.Random.Range(0, 4); switch (num)
        {
            case 0:
                Bottom_1();
                break;
            case 1:
                Bottom_2();
                break;
            case 2:
                Bottom_3();
                break;
            case 3:
                Bottom_4();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Six rows, each with its own level, all fully closed, and exactly one running man on a row
    /// chosen at random above the bottom one.
    /// </summary>
    public void Bottom_1()
    {
        regionName = RegionName.Bottom_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;

        // Random.Range(1, 6) yields 1 to 5, so row 0 never receives the running man and exactly
        // one of the other five does.
        int spec = UnityEngine.Random.Range(1, len);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            // Rows sit 2 units apart: row 0 at offset 0, row 3 at 6, row 5 at 10.
            Vector3 pos = Vector3.up * 2 * i;

            // Drawn per row: 8, 9 or 10, because the integer Range excludes 11.
            int level = UnityEngine.Random.Range(8, 11);

            arr_Child[i].Init(pos, level);

            arr_Child[i].Close();

            //只留一个特殊的
            if (spec == i)
            {
                // Placed 0.1 above the floor's transform after Init has run; CreatRunningMan also
                // records the man on that floor.
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
        }
    }
    /// <summary>
    /// Six rows with closed bottom and top rows. Each middle row gets one of three closures from a
    /// single roll, and the first middle row that rolls a full Close also gets the running man.
    /// </summary>
    public void Bottom_2()
    {
        regionName = RegionName.Bottom_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        // Caps the region at one running man. If none of rows 1 to 4 rolls below 0.6, no man is
        // made: 0.4 to the fourth power, about 2.6 percent.
        bool spec = false;
        arr_Child = new GameFloor[6];


        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;

            int level = UnityEngine.Random.Range(8, 11);
            arr_Child[i].Init(pos, level);

            // The bottom and top rows always close fully; only rows 1 to 4 roll.
            if (i == 0)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                // One roll chooses among three outcomes: below 0.6 Close (60%), 0.6 up to 0.8
                // Close_Left (20%), otherwise Close_Right (20%). For example 0.73 gives Close_Left
                // and 0.85 gives Close_Right.
                float rand = UnityEngine.Random.value;
                if (rand < 0.6f)
                {
                    arr_Child[i].Close();
                    if (!spec)
                    {
                        spec = true;
                        // spec flips before the later rows are visited, so every later row that
                        // rolls Close skips this block.
                        CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                    }


                }
                else if (rand < 0.8f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as Bottom_2, except that one level is drawn for the whole region instead of
    /// once per row.
    /// </summary>
    public void Bottom_3()
    {
        regionName = RegionName.Bottom_3;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        bool spec = false;
        arr_Child = new GameFloor[6];
        // 9 or 10, shared by all six rows.
        int level = UnityEngine.Random.Range(9, 11);

        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, level);

            if (i == 0)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                float rand = UnityEngine.Random.value;
                if (rand < 0.6f)
                {
                    arr_Child[i].Close();
                    if (!spec)
                    {
                        spec = true;
                        CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                    }


                }
                else if (rand < 0.8f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }
    }
    /// <summary>
    /// Same as Bottom_1, except that all rows share one level of 9 or 10.
    /// </summary>
    public void Bottom_4()
    {
        regionName = RegionName.Bottom_4;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;

        // 1 to 5, so the running man never lands on row 0.
        int spec = UnityEngine.Random.Range(1, len);
        int level = UnityEngine.Random.Range(9, 11);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, level);

            arr_Child[i].Close();

            //只留一个特殊的
            if (spec == i)
            {
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
        }
    }
    #endregion

    #region
    public void Top()
    {
        // Six top layouts, each with chance 1/6.
        int num = UnityEngine.Random.Range(0, 6);
        switch (num)
        {
            case 0:
                Top_1();
                break;
            case 1:
                Top_2();
                break;
            case 2:
                Top_3();
                break;
            case 3:
                Top_4();
                break;

            case 4:
                Top_5();
                break;
            case 5:
                Top_6();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Six closed level-10 rows. After all rows are built, the top row's left and right children
    /// are passed to s1s2s3SetNoActive.
    /// </summary>
    public void Top_1()
    {
        regionName = RegionName.Top_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }



        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            // Level is fixed at 10 for every row of this layout.
            arr_Child[i].Init(pos, 10);

            arr_Child[i].Close();

        }

        // Only the last index does anything in this loop, so it amounts to one call pair on the
        // top row, made after every row exists.
        for (int i = 0; i < len; i++)
        {
            if (i == len - 1)
            {
                arr_Child[i].left.s1s2s3SetNoActive();
                arr_Child[i].right.s1s2s3SetNoActive();
            }
        }
    }
    /// <summary>
    /// Level-10 rows with closed ends and the 60/20/20 closure roll on rows 1 to 4, with no running
    /// man. The top row's sides get the same treatment as in Top_1.
    /// </summary>
    public void Top_2()
    {
        regionName = RegionName.Top_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];

        int len = arr_Child.Length;
        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                // Same three-way split as Bottom_2: 0.6 Close, 0.2 Close_Left, 0.2 Close_Right.
                float rand = UnityEngine.Random.value;
                if (rand < 0.6f)
                {
                    arr_Child[i].Close();
                }
                else if (rand < 0.8f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }

        for (int i = 0; i < len; i++)
        {
            if (i == len - 1)
            {
                arr_Child[i].left.s1s2s3SetNoActive();
                arr_Child[i].right.s1s2s3SetNoActive();
            }
        }
    }

    /// <summary>
    /// All rows are closed. One level is drawn for rows 0 to 4, and the top row is forced to 10.
    /// </summary>
    public void Top_3()
    {
        regionName = RegionName.Top_3;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        // Drawn once before the loop: 8, 9 or 10.
        int level = UnityEngine.Random.Range(8, 11);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;

            // Reached only on the last iteration, so the rows below keep the drawn value.
            if (i == len - 1)
            {
                level = 10;
            }

            arr_Child[i].Init(pos, level);

            arr_Child[i].Close();
        }

        for (int i = 0; i < len; i++)
        {
            if (i == len - 1)
            {
                arr_Child[i].left.s1s2s3SetNoActive();
                arr_Child[i].right.s1s2s3SetNoActive();
            }
        }
    }


    /// <summary>
    /// Like Top_3, but each row below the top draws its own level from 8 to 10.
    /// </summary>
    public void Top_4()
    {
        regionName = RegionName.Top_4;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;

            int level = UnityEngine.Random.Range(8, 11);

            if (i == len - 1)
            {
                level = 10;
            }

            arr_Child[i].Init(pos, level);

            arr_Child[i].Close();
        }

        for (int i = 0; i < len; i++)
        {
            if (i == len - 1)
            {
                arr_Child[i].left.s1s2s3SetNoActive();
                arr_Child[i].right.s1s2s3SetNoActive();
            }
        }
    }

    /// <summary>
    /// Combines the per-row levels of Top_4 with the random closures of Top_2. The top row is level
    /// 10 and always closed.
    /// </summary>
    public void Top_5()
    {
        regionName = RegionName.Top_5;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];

        int len = arr_Child.Length;
        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;

            int level = UnityEngine.Random.Range(8, 11);

            if (i == len - 1)
            {
                level = 10;
            }

            arr_Child[i].Init(pos, level);

            if (i == 0)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                float rand = UnityEngine.Random.value;
                if (rand < 0.6f)
                {
                    arr_Child[i].Close();
                }
                else if (rand < 0.8f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }

        for (int i = 0; i < len; i++)
        {
            if (i == len - 1)
            {
                arr_Child[i].left.s1s2s3SetNoActive();
                arr_Child[i].right.s1s2s3SetNoActive();
            }
        }
    }

    /// <summary>
    /// Like Top_5, but rows 0 to 4 share one drawn level.
    /// </summary>
    public void Top_6()
    {
        regionName = RegionName.Top_6;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];

        int len = arr_Child.Length;

        int level = UnityEngine.Random.Range(8, 11);
        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;

            if (i == len - 1)
            {
                level = 10;
            }

            arr_Child[i].Init(pos, level);

            if (i == 0)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                float rand = UnityEngine.Random.value;
                if (rand < 0.6f)
                {
                    arr_Child[i].Close();
                }
                else if (rand < 0.8f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }

        for (int i = 0; i < len; i++)
        {
            if (i == len - 1)
            {
                arr_Child[i].left.s1s2s3SetNoActive();
                arr_Child[i].right.s1s2s3SetNoActive();
            }
        }
    }
    #endregion


    #region  VERTICAL LONG5 7
    public void Func_V_M_长10_7层()
    {
        // Five seven-row layouts with equal chance.
        int num = UnityEngine.Random.Range(0, 5);
        switch (num)
        {
            case 0:
                Func_V_M_长10_7层_1();
                break;
            case 1:
                Func_V_M_长10_7层_2();
                break;
            case 2:
                Func_V_M_长10_7层_3();
                break;
            case 3:
                Func_V_M_长10_7层_4();
                break;
            case 4:
                Func_V_M_长10_7层_5();
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Hand-placed seven-row layout. Row 1 carries two running men, row 3 is a short row shifted
    /// left, and row 5 starts at zero scale so CloseFloorAndShowFloor can grow it and
    /// ResetGameRegion can hide it again.
    /// </summary>
    public void Func_V_M_长10_7层_1()
    {
        regionName = RegionName.V_M_长10_7层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }



        arr_Child = new GameFloor[7];
        int len = arr_Child.Length;
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
                // After the full Close, item 3 gets Left_Disappear and item 6 gets Left through
                // the two-argument Close.
                arr_Child[i].Close(3, ItemShape.ShapeType.Left_Disappear);
                arr_Child[i].Close(6, ItemShape.ShapeType.Left);


                // Three units left of the row's centre and 0.1 up, made with CreatRunningMan.
                Vector3 moveA = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.left * 3f;

                //向右
                CreatRunningMan(moveA, arr_Child[i]);

                // Mirror point three units right. Both men are recorded on the same floor, and
                // floor.human ends up holding this second one because each creation call
                // overwrites it.
                Vector3 moveB = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.right * 3f;

                //向左
                CreatRunningMan_Close(moveB, arr_Child[i]);




            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                // Items 7, 8 and 9 become Bottom_Disappear. ResetGameRegion later calls
                // DisBottomReSet on any item that has a disBottom component.
                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 7, 8, 9);
                arr_Child[i].Close_Right();


            }
            else if (i == 3)
            {
                // A three-item row moved 3.5 units left of the centre line.
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 3.5f;
                arr_Child[i].Init(pos, 3);
                arr_Child[i].Close_Left();


            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);

                arr_Child[i].Close_Right();

            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
                // Index 5 is also named in the V_M_长10_7层_1 branches of CloseFloorAndShowFloor,
                // which tweens it to scale 1, and of ResetGameRegion, which sets it back to zero.
                // All three places must name the same row.
                arr_Child[i].transform.localScale = Vector3.zero;
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Level-10 rows with a five-item row 1. Rows 3 and 4 keep only their right half after
    /// SetItemNoActive, and row 5 turns every even item from 2 to 8 into Bottom_Disappear.
    /// </summary>
    public void Func_V_M_长10_7层_2()
    {
        regionName = RegionName.V_M_长10_7层_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }
        arr_Child = new GameFloor[7];
        int len = arr_Child.Length;
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                // Vector3.zero is the same as the Vector3.up * 2 * 0 used elsewhere for row 0.
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Left();

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                // Two single-item closures: item 5 Left and item 9 Right.
                arr_Child[i].Close(5, ItemShape.ShapeType.Left);
                arr_Child[i].Close(9, ItemShape.ShapeType.Right);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                // Items 0 to 4 are switched off, and the closure lands on item 5, the first one
                // still active.
                arr_Child[i].SetItemNoActive(0, 1, 2, 3, 4);
                arr_Child[i].Close(5, ItemShape.ShapeType.Left);


            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3, 4);
                arr_Child[i].Close(9, ItemShape.ShapeType.Right);


            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                // Alternating items 2, 4, 6 and 8 become Bottom_Disappear.
                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 2, 4, 6, 8);
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }

        }
    }
    /// <summary>
    /// Rows 1 to 5 use eleven items with the middle three (4, 5, 6) switched off, leaving two side
    /// groups. The rows alternate between a full Close and paired single-item closures.
    /// </summary>
    public void Func_V_M_长10_7层_3()
    {
        regionName = RegionName.V_M_长10_7层_3;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[7];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                // Level 11 here, against level 10 on the bottom and top rows.
                arr_Child[i].Init(pos, 11);
                arr_Child[i].Close();
                arr_Child[i].SetItemNoActive(4, 5, 6);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 11);
                arr_Child[i].SetItemNoActive(4, 5, 6);
                arr_Child[i].Close(3, ItemShape.ShapeType.Right);
                arr_Child[i].Close(7, ItemShape.ShapeType.Left);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 11);
                arr_Child[i].Close();
                arr_Child[i].SetItemNoActive(4, 5, 6);

            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 11);
                arr_Child[i].SetItemNoActive(4, 5, 6);
                arr_Child[i].Close(3, ItemShape.ShapeType.Right);
                arr_Child[i].Close(7, ItemShape.ShapeType.Left);


            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 11);
                // Row 5 closes the outer ends, item 1 Left and item 9 Right, instead of the inner
                // items 3 and 7 used on rows 2 and 4.
                arr_Child[i].Close(1, ItemShape.ShapeType.Left);
                arr_Child[i].Close(9, ItemShape.ShapeType.Right);
                arr_Child[i].SetItemNoActive(4, 5, 6);

            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }

        }
    }
    /// <summary>
    /// Rows 1 and 2 are bare three-item rows. Rows 3 to 5 shrink from 7 to 5 items with Dis
    /// closures on both sides, and the top row is a closed four-item row.
    /// </summary>
    public void Func_V_M_长10_7层_4()
    {
        regionName = RegionName.V_M_长10_7层_4;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }



        arr_Child = new GameFloor[7];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 7);
                // Both side Dis closures are applied to the same row; rows 4 and 5 repeat the
                // pair.
                arr_Child[i].Close_Left_Dis();
                arr_Child[i].Close_Right_Dis();
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 6);
                arr_Child[i].Close_Left_Dis();
                arr_Child[i].Close_Right_Dis();
            }

            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Left_Dis();
                arr_Child[i].Close_Right_Dis();
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close();
            }

        }
    }
    /// <summary>
    /// Rows 1 and 2 keep only items 6 to 9, and rows 4 and 5 only items 0 to 3, each with a single
    /// closure at the inner end. Rows 3 and 5 also take Close_Left.
    /// </summary>
    public void Func_V_M_长10_7层_5()
    {
        regionName = RegionName.V_M_长10_7层_5;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[7];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3, 4, 5);
                arr_Child[i].Close(6, ItemShape.ShapeType.Left);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3, 4, 5);
                arr_Child[i].Close(9, ItemShape.ShapeType.Right);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close_Left();


            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7, 8, 9);
                arr_Child[i].Close(3, ItemShape.ShapeType.Right);

            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7, 8, 9);
                arr_Child[i].Close_Left();


            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }

        }
    }
    #endregion

    #region VERTICAL LONG 5 6
    public void Func_V_M_长10_6层()
    {
        // Five six-row layouts with equal chance.
        int num = UnityEngine.Random.Range(0, 5);
        switch (num)
        {
            case 0:
                Func_V_M_长10_6层_1();
                break;
            case 1:
                Func_V_M_长10_6层_2();
                break;
            case 2:
                Func_V_M_长10_6层_3();
                break;
            case 3:
                Func_V_M_长10_6层_4();
                break;
            case 4:
                Func_V_M_长10_6层_5();
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Short level-5 rows alternate 2.5 units left and right of the centre line, between a bare
    /// level-10 bottom row and a closed top row.
    /// </summary>
    public void Func_V_M_长10_6层_1()
    {
        regionName = RegionName.V_M_长10_6层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 2.5f;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close();
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                // Items 2 and 3 become Bottom_Disappear, the left side takes the Dis closure, and
                // item 4 gets a Right_Disappear closure.
                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 2, 3);
                arr_Child[i].Close_Left_Dis();
                arr_Child[i].Close(4, ItemShape.ShapeType.Right_Disappear);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 2.5f;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Right();


            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 2.5f;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Left();
                arr_Child[i].Close_Right_Dis();

            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }


        }
    }
    /// <summary>
    /// Rows alternate between three-item rows and ten-item rows with items 3 to 6 switched off.
    /// Rows 2 and 4 turn all three of their items into Bottom_Disappear, and rows 1 and 3 do the
    /// same to one outer group.
    /// </summary>
    public void Func_V_M_长10_6层_2()
    {
        regionName = RegionName.V_M_长10_6层_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }



        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(6, 5, 4, 3);




                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 7, 8, 9);

                arr_Child[i].Close_Left();

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);

                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2);

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);


                arr_Child[i].SetItemNoActive(6, 5, 4, 3);


                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2);




                arr_Child[i].Close_Right();

            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);

                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2);

            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }


        }
    }
    /// <summary>
    /// Between a closed bottom and top, rows 1 to 4 widen from 4 to 5 to 6 to 8 items with no
    /// closures; row 4 switches off items 2 to 5.
    /// </summary>
    public void Func_V_M_长10_6层_3()
    {
        regionName = RegionName.V_M_长10_6层_3;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }



        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 5);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 6);


            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 8);


                arr_Child[i].SetItemNoActive(2, 3, 4, 5);

            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }


        }
    }
    /// <summary>
    /// A hand-placed stack of short rows between closed level-10 ends. The shifted rows 1 and 2 sit
    /// 0.5 left and 3 right of the centre line.
    /// </summary>
    public void Func_V_M_长10_6层_4()
    {
        regionName = RegionName.V_M_长10_6层_4;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                // Item 4 is switched off before the row is closed.
                arr_Child[i].SetItemNoActive(4);
                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                // A two-item row half a unit left of centre.
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 0.5f;
                arr_Child[i].Init(pos, 2);


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 3f;
                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close_Right();

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);


            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 8);

                arr_Child[i].SetItemNoActive(2, 3, 4, 5);
            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }


        }
    }
    /// <summary>
    /// Rows 2 to 4 start with some items at zero scale through SetScale0. CloseFloorAndShowFloor
    /// grows every zero-scale item in this layout, and ResetGameRegion shrinks the same indexes
    /// again, so the index lists here and in ResetGameRegion must match.
    /// </summary>
    public void Func_V_M_长10_6层_5()
    {
        regionName = RegionName.V_M_长10_6层_5;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close(3, ItemShape.ShapeType.Right);


                // Three units left of row 0's centre. The full Close is applied after the man is
                // created.
                Vector3 moveB = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.left * 3f;

                //向左
                CreatRunningMan_Close(moveB, arr_Child[i]);

                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);


                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 1, 2);
                // Close_Left is called twice on this row, once with 5 and once without an
                // argument.
                arr_Child[i].Close_Left(5);
                arr_Child[i].Close_Left();




            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                // Items 2, 3 and 4 shrink to zero; ResetGameRegion repeats this exact list for row
                // 2, and row 3 uses it too.
                arr_Child[i].SetScale0(2, 3, 4);
                arr_Child[i].Close();

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].SetScale0(2, 3, 4);


                arr_Child[i].Close();
                arr_Child[i].Close(5, ItemShape.ShapeType.Left);



            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);


                // Seven items, 2 to 8, shrink here; ResetGameRegion names the same seven for row
                // 4.
                arr_Child[i].SetScale0(2, 3, 4, 5, 6, 7, 8);

                arr_Child[i].Close_Left();

            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }


        }
    }
    #endregion

    #region VERTICAL LONG 5 5
    public void Func_V_M_长10_5层()
    {
        // Eleven layouts, each with chance 1/11, from the integer Range 0 to 10.
        int num = UnityEngine.Random.Range(0, 11);
        switch (num)
        {
            case 0:
                Func_V_M_长10_5层_1();
                break;
            case 1:
                Func_V_M_长10_5层_2();
                break;
            case 2:
                Func_V_M_长10_5层_3();
                break;
            case 3:
                Func_V_M_长10_5层_4();
                break;
            case 4:
                Func_V_M_长10_5层_5();
                break;
            case 5:
                Func_V_M_长10_5层_6();
                break;
            case 6:
                Func_V_M_长10_5层_7();
                break;
            case 7:
                Func_V_M_长10_5层_8();
                break;
            case 8:
                Func_V_M_长10_5层_9();
                break;
            case 9:
                Func_V_M_长10_5层_10();
                break;
            case 10:
                Func_V_M_长10_5层_11();
                break;
            default:
                break;
        }


    }
    /// <summary>
    /// Five closed level-10 rows with one running man on row 1, 2 or 3.
    /// </summary>
    public void Func_V_M_长10_5层_1()
    {
        regionName = RegionName.V_M_长10_5层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        // Range(1, 4) gives 1 to 3, so neither the bottom nor the top row gets the man.
        int spec = UnityEngine.Random.Range(1, len - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            arr_Child[i].Close();

            //只留一个特殊的
            if (spec == i)
            {
                // Only the spec row gets a man; the others are closed and empty.
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
        }
    }
    /// <summary>
    /// Rows 0 to 3 alternate side closures and the top row is fully closed; this layout has no
    /// running men.
    /// </summary>
    public void Func_V_M_长10_5层_2()
    {
        regionName = RegionName.V_M_长10_5层_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == len - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                // i + 2 has the same parity as i, so rows 0 and 2 take Close_Left and rows 1 and 3
                // take Close_Right.
                int flag = i + 2;
                if (flag % 2 == 0)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }


        }
    }

    /// <summary>
    /// Mirror of Func_V_M_长10_5层_2: rows 0 and 2 take Close_Right, rows 1 and 3 Close_Left.
    /// </summary>
    public void Func_V_M_长10_5层_3()
    {
        regionName = RegionName.V_M_长10_5层_3;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == len - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                int flag = i + 2;
                if (flag % 2 == 0)
                {
                    arr_Child[i].Close_Right();
                }
                else
                {
                    arr_Child[i].Close_Left();
                }
            }


        }
    }

    /// <summary>
    /// Row 0 gets a random side closure, rows 1 and 3 stay open, row 2 is closed with a running
    /// man, and row 4 is closed.
    /// </summary>
    public void Func_V_M_长10_5层_4()
    {
        regionName = RegionName.V_M_长10_5层_4;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                // 0 or 1, a fair coin for which side row 0 closes.
                int r = UnityEngine.Random.Range(0, 2);
                if (r == 0)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
            else if (i == 1)
            {

            }
            else if (i == 2)
            {
                arr_Child[i].Close();
                // Row 2 always gets the running man in this layout.
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
            else if (i == 3)
            {

            }
            else
            {
                arr_Child[i].Close();
            }


        }
    }
    /// <summary>
    /// Returns two different item indexes from 1 to 8. The second is redrawn until it differs from
    /// the first, and each redraw succeeds with chance 7/8, so the loop rarely runs more than once.
    /// Example: 4 and 4 forces a redraw, and if it then gives 7 the result is {4, 7}.
    /// </summary>
    int[] RandIntArray()
    {
        int r = UnityEngine.Random.Range(1, 9);
        int r1 = UnityEngine.Random.Range(1, 9);
        if (r == r1)
        {
            do
            {
                r1 = UnityEngine.Random.Range(1, 9);

            }
            while (r == r1);

        }

        int[] intArray = { r, r1 };
        return intArray;
    }
    /// <summary>
    /// Func_V_M_长10_5层_4 plus two distinct items switched off on rows 0, 1 and 3. RandIntArray only
    /// yields 1 to 8, so the end items 0 and 9 always stay active.
    /// </summary>
    public void Func_V_M_长10_5层_5()
    {
        regionName = RegionName.V_M_长10_5层_5;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                int r = UnityEngine.Random.Range(0, 2);
                if (r == 0)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
                var intArr = RandIntArray();


                // Two calls, one for each index RandIntArray returned; the indexes differ, so
                // exactly two items go inactive.
                arr_Child[i].SetItemNoActive(intArr[0]);
                arr_Child[i].SetItemNoActive(intArr[1]);
            }
            else if (i == 1)
            {

                var intArr = RandIntArray();


                arr_Child[i].SetItemNoActive(intArr[0]);
                arr_Child[i].SetItemNoActive(intArr[1]);
            }
            else if (i == 2)
            {
                arr_Child[i].Close();
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
            else if (i == 3)
            {
                var intArr = RandIntArray();


                arr_Child[i].SetItemNoActive(intArr[0]);
                arr_Child[i].SetItemNoActive(intArr[1]);
            }
            else
            {
                arr_Child[i].Close();
            }


        }
    }
    /// <summary>
    /// Like Func_V_M_长10_5层_4, but rows 1 and 3 each get one random single-item closure, in the
    /// left half and the right half.
    /// </summary>
    public void Func_V_M_长10_5层_6()
    {
        regionName = RegionName.V_M_长10_5层_6;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                int r = UnityEngine.Random.Range(0, 2);
                if (r == 0)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
            else if (i == 1)
            {
                // 0 to 4: an item in the left half of the ten-item row.
                int r = UnityEngine.Random.Range(0, 5);
                arr_Child[i].Close(r, ItemShape.ShapeType.Left);
            }
            else if (i == 2)
            {
                arr_Child[i].Close();
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
            else if (i == 3)
            {
                // 5 to 9: an item in the right half.
                int r = UnityEngine.Random.Range(5, 10);
                arr_Child[i].Close(r, ItemShape.ShapeType.Right);
            }
            else
            {
                arr_Child[i].Close();
            }


        }
    }
    /// <summary>
    /// Four-item rows. Rows 1 and 2 each flip a coin between the plain and the Dis closure on one
    /// side, and the top row is a closed eight-item row.
    /// </summary>
    public void Func_V_M_长10_5层_7()
    {
        regionName = RegionName.V_M_长10_5层_7;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);


            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);
                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Left_Dis();
                }


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);
                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Right();
                }
                else
                {
                    arr_Child[i].Close_Right_Dis();
                }


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);

            }
            else
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 8);
                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Five-item rows step right 2.5, back to centre, left 2.5 and back, all closed, above a closed
    /// ten-item base.
    /// </summary>
    public void Func_V_M_长10_5层_8()
    {
        regionName = RegionName.V_M_长10_5层_8;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();


            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * i * 2 + Vector3.right * 2.5f;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close();
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close();


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * i * 2 + Vector3.left * 2.5f;

                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close();
            }
            else
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 5);


                arr_Child[i].Close();



            }
        }
    }

    /// <summary>
    /// Rows 0 and 1 each carry two running men 2 units either side of centre, made by the two
    /// creation methods in opposite order. Row 3 is hidden at zero scale until
    /// CloseFloorAndShowFloor grows it.
    /// </summary>
    public void Func_V_M_长10_5层_9()
    {
        regionName = RegionName.V_M_长10_5层_9;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();

                arr_Child[i].Close(5, ItemShape.ShapeType.Left);


                // Two units left of row 0's centre. The right man at +2 is made second, so
                // floor.human ends up holding it.
                Vector3 moveA = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.left * 2f;

                CreatRunningMan_Close(moveA, arr_Child[i]);


                Vector3 moveB = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.right * 2f;

                CreatRunningMan(moveB, arr_Child[i]);


            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();

                arr_Child[i].Close(5, ItemShape.ShapeType.Left);



                // Here the plain CreatRunningMan goes on the left and the _Close variant on the
                // right, the reverse of row 0.
                Vector3 moveA = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.left * 2f;

                CreatRunningMan(moveA, arr_Child[i]);


                Vector3 moveB = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.right * 2f;

                CreatRunningMan_Close(moveB, arr_Child[i]);
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * i * 2;

                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close();

                // All five items of row 3 shrink; ResetGameRegion calls SetScale0 with this same
                // list for row 3 of this layout.
                arr_Child[i].SetScale0(0, 1, 2, 3, 4);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }

    /// <summary>
    /// Row 2 keeps two outer groups around a gap at items 3 to 6, with closures at the gap's edges
    /// and a man from CreatRunningMan_Close on each side. Row 3 is fully hidden at zero scale.
    /// </summary>
    public void Func_V_M_长10_5层_10()
    {
        regionName = RegionName.V_M_长10_5层_10;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();

            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
                arr_Child[i].SetItemNoActive(3, 4, 5, 6);

                arr_Child[i].Close(2, ItemShape.ShapeType.Right);
                arr_Child[i].Close(7, ItemShape.ShapeType.Left);

                // 3.5 units right of centre; the second man mirrors it on the left, and
                // floor.human keeps the left one.
                Vector3 moveA = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.right * 3.5f;

                CreatRunningMan_Close(moveA, arr_Child[i]);

                Vector3 moveB = arr_Child[i].transform.position + Vector3.up * 0.1f + Vector3.left * 3.5f;

                CreatRunningMan_Close(moveB, arr_Child[i]);

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * i * 2;

                arr_Child[i].Init(pos, 8);

                // All eight items of row 3 shrink; ResetGameRegion repeats the list 0 to 7.
                arr_Child[i].SetScale0(0, 1, 2, 3, 4, 5, 6, 7);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }

    /// <summary>
    /// Open three- and five-item rows between closed level-10 rows; row 3 keeps only items 0, 1, 8
    /// and 9.
    /// </summary>
    public void Func_V_M_长10_5层_11()
    {
        regionName = RegionName.V_M_长10_5层_11;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();


            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 3);



            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 5);

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);


                arr_Child[i].SetItemNoActive(2, 3, 4, 5, 6, 7);

                arr_Child[i].Close();
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }
    #endregion

    #region VERTICAL LONG 3 5
    public void Func_V_M_长10_3层()
    {
        // Five three-row layouts with equal chance.
        int num = UnityEngine.Random.Range(0, 5);
        switch (num)
        {
            case 0:
                Func_V_M_长10_3层_1();
                break;
            case 1:
                Func_V_M_长10_3层_2();
                break;
            case 2:
                Func_V_M_长10_3层_3();
                break;
            case 3:
                Func_V_M_长10_3层_4();
                break;
            case 4:
                Func_V_M_长10_3层_5();
                break;
            default:
                break;
        }


    }
    /// <summary>
    /// Two four-item rows, the lower pushed left and the upper pushed right by 1 or 2 units. Each
    /// has an even chance of turning all four items into Bottom_Disappear.
    /// </summary>
    public void Func_V_M_长10_3层_1()
    {
        regionName = RegionName.V_M_长10_3层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[3];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                // Range(1, 3) gives 1 or 2.
                int ran = UnityEngine.Random.Range(1, 3);
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * ran;
                arr_Child[i].Init(pos, 4);

                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2, 3);
                }


            }
            else if (i == 1)
            {
                int ran = UnityEngine.Random.Range(1, 3);
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * ran;
                arr_Child[i].Init(pos, 4);
                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2, 3);
                }


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();


            }
        }
    }
    /// <summary>
    /// Same offsets as Func_V_M_长10_3层_1; instead of the Bottom_Disappear roll, each lower row has
    /// an even chance of a Dis closure on its outer side.
    /// </summary>
    public void Func_V_M_长10_3层_2()
    {
        regionName = RegionName.V_M_长10_3层_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[3];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                int ran = UnityEngine.Random.Range(1, 3);
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * ran;
                arr_Child[i].Init(pos, 4);

                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Left_Dis();
                }


            }
            else if (i == 1)
            {
                int ran = UnityEngine.Random.Range(1, 3);
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * ran;
                arr_Child[i].Init(pos, 4);

                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Right_Dis();
                }


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();


            }
        }
    }
    /// <summary>
    /// A level-10 base missing items 4 and 5 and closed on one random side, then a two-item row and
    /// a closed top.
    /// </summary>
    public void Func_V_M_长10_3层_3()
    {
        regionName = RegionName.V_M_长10_3层_3;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[3];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(4, 5);
                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }

            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 2);
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();


            }
        }
    }
    /// <summary>
    /// The base row drops items 4 and 5 and calls Creat on the items either side of that gap: 3
    /// with Right and 6 with Left.
    /// </summary>
    public void Func_V_M_长10_3层_4()
    {
        regionName = RegionName.V_M_长10_3层_4;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[3];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(4, 5);

                arr_Child[i].Creat(3, ItemShape.ShapeType.Right);
                arr_Child[i].Creat(6, ItemShape.ShapeType.Left);



            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].SetItemNoActive(4, 5);
                arr_Child[i].Close();


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();


            }
        }
    }
    /// <summary>
    /// Like Func_V_M_长10_3层_4, but the base is also fully closed and the middle six-item row gets
    /// Dis closures on both sides.
    /// </summary>
    public void Func_V_M_长10_3层_5()
    {
        regionName = RegionName.V_M_长10_3层_5;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[3];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(4, 5);

                arr_Child[i].Creat(3, ItemShape.ShapeType.Right);
                arr_Child[i].Creat(6, ItemShape.ShapeType.Left);

                arr_Child[i].Close();


            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 6);

                arr_Child[i].Close_Left_Dis();
                arr_Child[i].Close_Right_Dis();


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();


            }
        }
    }
    #endregion

    #region VERTICAL LONG 4 5
    public void Func_V_M_长10_4层()
    {
        // Four four-row layouts with equal chance.
        int num = UnityEngine.Random.Range(0, 4);
        switch (num)
        {
            case 0:
                Func_V_M_长10_4层_1();
                break;
            case 1:
                Func_V_M_长10_4层_2();
                break;
            case 2:
                Func_V_M_长10_4层_3();
                break;
            case 3:
                Func_V_M_长10_4层_4();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Three three-item rows step from 3.5 left to centre to 3.5 right. The outer ones take a Dis
    /// closure on their outer side and the middle one turns all items into Bottom_Disappear, and a
    /// closed level-10 row tops the stack.
    /// </summary>
    public void Func_V_M_长10_4层_1()
    {
        regionName = RegionName.V_M_长10_4层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[4];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 3.5f;
                arr_Child[i].Init(pos, 3);
                arr_Child[i].Close_Left_Dis();


            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);
                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 3.5f;
                arr_Child[i].Init(pos, 3);
                arr_Child[i].Close_Right_Dis();

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Mirror of Func_V_M_长10_4层_1, starting on the right.
    /// </summary>
    public void Func_V_M_长10_4层_2()
    {
        regionName = RegionName.V_M_长10_4层_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[4];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 3.5f;
                arr_Child[i].Init(pos, 3);
                arr_Child[i].Close_Right_Dis();


            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);
                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 3.5f;
                arr_Child[i].Init(pos, 3);
                arr_Child[i].Close_Left_Dis();

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Three-item rows zigzag 1.5 units right, left, right, each choosing by coin flip between the
    /// plain and the Dis closure on its outer side.
    /// </summary>
    public void Func_V_M_长10_4层_3()
    {
        regionName = RegionName.V_M_长10_4层_3;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[4];
        int len = arr_Child.Length;


        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 3);

                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Right_Dis();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }

            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 1.5f;
                arr_Child[i].Init(pos, 3);
                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Left_Dis();
                }
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 3);
                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Right_Dis();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Row 1 keeps items 4 to 9 and row 2 items 0 to 5, each with a Right_Disappear closure on item
    /// 4, between a closed bottom and top.
    /// </summary>
    public void Func_V_M_长10_4层_4()
    {
        regionName = RegionName.V_M_长10_4层_4;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[4];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close(4, ItemShape.ShapeType.Right_Disappear);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(6, 7, 8, 9);
                arr_Child[i].Close(4, ItemShape.ShapeType.Right_Disappear);
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();
            }
        }
    }
    #endregion

    #region VERTICAL LONG 3 6
    /// <summary>
    /// Six rows sharing a level of 3 or 4. Rows 1 and 3 always close their left side and may close
    /// their right; rows 2 and 4 do the reverse. On the optional side the odds are 50 percent
    /// nothing, 25 percent plain and 25 percent Dis.
    /// </summary>
    public void Func_V_M_长3_6层()
    {
        regionName = RegionName.V_M_长3_6层;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;

        // 3 or 4 items for every row.
        int randIndex = UnityEngine.Random.Range(3, 5);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;
            arr_Child[i].Init(pos, randIndex);

            if (i == 0)
            {
                //底部
                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                //特殊
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].Close_Left_Dis();
                }
                else
                {
                    arr_Child[i].Close_Left();
                }

                // Independent second roll: 0.5 decides whether the right side is closed at all,
                // then a further 0.5 picks Dis or plain.
                if (UnityEngine.Random.value < 0.5f)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        arr_Child[i].Close_Right_Dis();

                    }
                    else
                    {
                        arr_Child[i].Close_Right();

                    }
                }
            }
            else if (i == 2)
            {
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].Close_Right_Dis();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }

                if (UnityEngine.Random.value < 0.5f)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        arr_Child[i].Close_Left_Dis();
                    }
                    else
                    {
                        arr_Child[i].Close_Left();
                    }
                }
            }
            else if (i == 3)
            {
                //特殊
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].Close_Left_Dis();
                }
                else
                {
                    arr_Child[i].Close_Left();
                }

                if (UnityEngine.Random.value < 0.5f)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        arr_Child[i].Close_Right_Dis();

                    }
                    else
                    {
                        arr_Child[i].Close_Right();

                    }
                }
            }
            else if (i == 4)
            {
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].Close_Right_Dis();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }

                if (UnityEngine.Random.value < 0.5f)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        arr_Child[i].Close_Left_Dis();
                    }
                    else
                    {
                        arr_Child[i].Close_Left();
                    }
                }
            }
            else if (i == 5)
            {
                //顶部
                arr_Child[i].Close();
            }

        }
    }
    #endregion

    #region HORIZONTAL LONG VERARY
    /// <summary>
    /// Each row steps 5 left and 2 up, so row i starts at (-5i, 2i). The top row uses i - 1 for x
    /// and sits straight above row 3, at (-15, 8) over (-15, 6). Row 3 is closed on the left and
    /// the top row fully.
    /// </summary>
    public void Func_H_L_长5_5层_1()
    {
        regionName = RegionName.H_L_长5_5层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i + Vector3.left * i * 5;
            if (i == arr_Child.Length - 1)
            {
                pos = Vector3.up * 2 * i + Vector3.left * (i - 1) * 5;
            }

            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 2)
            {
                arr_Child[i].Close_Left();
            }
        }
    }
    /// <summary>
    /// Mirror of Func_H_L_长5_5层_1 to the right, with row 3 closed on the right.
    /// </summary>
    public void Func_H_R_长5_5层_1()
    {
        regionName = RegionName.H_R_长5_5层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i + Vector3.right * i * 5;


            if (i == arr_Child.Length - 1)
            {
                pos = Vector3.up * 2 * i + Vector3.right * (i - 1) * 5;
            }

            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 2)
            {
                arr_Child[i].Close_Right();
            }
        }
    }
    /// <summary>
    /// Eight hand-placed rows running left: a base at the origin, row 2 back down at y 0 eight
    /// units left, rows 3 to 6 climbing between x -8 and -12.5, and a closed ten-item top at
    /// (-12.5, 8).
    /// </summary>
    public void Func_H_L_1()
    {
        regionName = RegionName.H_L_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[8];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            if (i == 0)
            {
                Vector3 pos = Vector3.zero;

                arr_Child[i].Init(pos, 5);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2f + Vector3.left * 4;

                arr_Child[i].Init(pos, 2);


                // Even chance that both items of this two-item row become Bottom_Disappear.
                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1);
                }



            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.left * 8;

                arr_Child[i].Init(pos, 5);

                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Left_Dis();
                }

            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.left * 9 + Vector3.up * 2f;

                arr_Child[i].Init(pos, 3);
                arr_Child[i].Close_Right();
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.left * (9 + 3.5f) + Vector3.up * 2f;

                arr_Child[i].Init(pos, 4);


                arr_Child[i].Close_Left();
            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.left * 8 + Vector3.up * 4;

                arr_Child[i].Init(pos, 3);



                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Right();
                }
                else
                {
                    arr_Child[i].Close_Right_Dis();
                }

            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.left * (8 + 4.5f) + Vector3.up * 6;

                arr_Child[i].Init(pos, 5);


                float r = UnityEngine.Random.value;
                if (r < 0.5f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Left_Dis();
                }

            }
            else if (i == 7)
            {
                Vector3 pos = Vector3.left * (8 + 4.5f) + Vector3.up * 8;

                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Nine three-item rows spaced 3.5 units right. The first seven go up and down in y (0, 2, 4,
    /// 2, 0, 2, 4), and the last three stack at x 21 up to a closed top at y 8.
    /// </summary>
    public void Func_H_R_1()
    {
        regionName = RegionName.H_R_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[9];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 3);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2f + Vector3.right * 3.5f;
                arr_Child[i].Init(pos, 3);
            }
            else if (i == 2)
            {
                // (7, 4): two steps of 3.5 right and two of 2 up.
                Vector3 pos = Vector3.up * (2f * 2) + Vector3.right * (3.5f * 2);
                arr_Child[i].Init(pos, 3);
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * (2f * 1f) + Vector3.right * (3.5f * 3);
                arr_Child[i].Init(pos, 3);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.right * (3.5f * 4);
                arr_Child[i].Init(pos, 3);
            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * (2f * 1f) + Vector3.right * (3.5f * 5);
                arr_Child[i].Init(pos, 3);
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * (2f * 2f) + Vector3.right * (3.5f * 6);
                arr_Child[i].Init(pos, 3);

                // Even chance of the plain or the Dis closure on the right; row 7 makes the same
                // choice on the left.
                if (UnityEngine.Random.value < 0.5)
                {
                    arr_Child[i].Close_Right();

                }
                else
                {
                    arr_Child[i].Close_Right_Dis();
                }

            }
            else if (i == 7)
            {
                // Straight above row 6 at x 21, one step higher.
                Vector3 pos = Vector3.up * (2f * 3f) + Vector3.right * (3.5f * 6);
                arr_Child[i].Init(pos, 4);
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {

                    arr_Child[i].Close_Left_Dis();
                }
            }
            else if (i == 8)
            {
                Vector3 pos = Vector3.up * (2f * 4f) + Vector3.right * (3.5f * 6);
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close();
            }
        }
    }

    /// <summary>
    /// Seven rows stepping right and up to a closed eight-item top at (24, 8); row 3 turns items 3
    /// to 5 into Bottom_Disappear.
    /// </summary>
    public void Func_H_R_2()
    {
        regionName = RegionName.H_R_2;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[7];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 5);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2f + Vector3.right * 3;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Right();
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * (4f) + Vector3.right * (2 + 2f);
                arr_Child[i].Init(pos, 3);

                arr_Child[i].Close_Left();
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * (2f * 2f) + Vector3.right * (3.5f * 3);
                arr_Child[i].Init(pos, 8);


                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 3, 4, 5);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * (2f * 3) + Vector3.right * (3.5f * 4 + 2);
                arr_Child[i].Init(pos, 2);
            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * (2f * 3f) + Vector3.right * (3.5f * 6);
                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close_Right();
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * (2f * 4f) + Vector3.right * 24;
                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Five rows along y 0 at x 0, 5.5, 10, 14.5 and 20, then two rows stepping up to a closed top
    /// at (24, 4); row 2 is all Bottom_Disappear.
    /// </summary>
    public void Func_H_R_长3_3层()
    {
        regionName = RegionName.H_R_长3_3层;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[7];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 5);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.right * 5.5f;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.right * 10f;
                arr_Child[i].Init(pos, 3);

                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2);
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.right * 14.5f;

                arr_Child[i].Init(pos, 3);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.right * 20f;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Right_Dis();
            }
            else if (i == 5)
            {
                // 5.5 * 4 is 22, so row 5 sits 2 up and 2 right of row 4.
                Vector3 pos = Vector3.right * (5.5f * 4) + Vector3.up * 2f;

                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Left_Dis();
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.right * 24f + Vector3.up * (2f * 2);
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Leftward version of Func_H_R_长3_3层 with one more row: row 6 at y 4 takes a single
    /// Right_Disappear closure on item 2, and the closed top is row 7 at y 6.
    /// </summary>
    public void Func_H_L_长3_3层()
    {
        regionName = RegionName.H_L_长3_3层;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[8];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 5);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.left * 5.5f;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.left * 10f;
                arr_Child[i].Init(pos, 3);

                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2);
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.left * 14.5f;

                arr_Child[i].Init(pos, 3);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.left * 20f;
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Left_Dis();
            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.left * (5.5f * 4) + Vector3.up * 2f;

                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close_Right_Dis();
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.left * 24f + Vector3.up * (2f * 2);
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close(2, ItemShape.ShapeType.Right_Disappear);
            }
            else if (i == 7)
            {
                Vector3 pos = Vector3.left * 24f + Vector3.up * (2f * 3);
                arr_Child[i].Init(pos, 5);
                arr_Child[i].Close();
            }
        }
    }

    /// <summary>
    /// Five-item rows, each 0.5 left of the one below; row 4 ends at (-2, 8) and is closed.
    /// </summary>
    public void Func_V_L_长5_5层_1()
    {
        regionName = RegionName.V_L_长5_5层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }



        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i + Vector3.left * i * 0.5f;



            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                // float flag = i + 1 is even for odd i, so rows 1 and 3 close only item 4 while
                // rows 0 and 2 take Close_Left.
                float flag = i + 1;
                if (flag % 2 == 0)
                {
                    arr_Child[i].Close(4, ItemShape.ShapeType.Left);

                }
                else
                {
                    arr_Child[i].Close_Left();

                }
            }
        }
    }
    /// <summary>
    /// Mirror to the right; rows 1 and 3 close only item 0.
    /// </summary>
    public void Func_V_R_长5_5层_1()
    {
        regionName = RegionName.V_R_长5_5层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[5];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i + Vector3.right * i * 0.5f;

            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                float flag = i + 1;
                if (flag % 2 == 0)
                {
                    arr_Child[i].Close(0, ItemShape.ShapeType.Right);

                }
                else
                {
                    arr_Child[i].Close_Right();

                }
            }
        }
    }

    #region Left 6 Level 1

    /// <summary>
    /// Rows 0 to 4 step 2 left and 2 up, and row 5 sits above row 4 at (-8, 10) with six items,
    /// closed. Each lower row independently has an even chance to make all five items
    /// Bottom_Disappear, so all five stay solid only 1 time in 32.
    /// </summary>
    public void Func_H_L_6_层_1()
    {
        regionName = RegionName.H_L_6_层_1;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }

        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 5);
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2, 3, 4);
                }
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 2f;
                arr_Child[i].Init(pos, 5);
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2, 3, 4);
                }
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 4;
                arr_Child[i].Init(pos, 5);
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2, 3, 4);
                }
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 6;
                arr_Child[i].Init(pos, 5);
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2, 3, 4);
                }
                
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 8;
                arr_Child[i].Init(pos, 5);
                if (UnityEngine.Random.value < 0.5f)
                {
                    arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 0, 1, 2, 3, 4);
                }
            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 8;
                arr_Child[i].Init(pos, 6);
                arr_Child[i].Close();
            }
        }
    }

    #endregion
    #endregion



    public void Level1()
    {
        float rand = UnityEngine.Random.value;
        // Half of the draws go to each layout: a value of 0.25 picks Level1_1 and 0.75 picks
        // Level1_2.
        float eveRate = 1f / 2f;
        if (rand < eveRate)
        {
            Level1_1();
        }
        else if (rand < eveRate * 2)
        {
            Level1_2();
        }
    }

    /// <summary>
    /// Eleven closed level-10 rows with no running man; hvType is set directly and data is not
    /// consulted.
    /// </summary>
    public void Level1_1()
    {
        hvType = HV.VERTICAL;
        name = "Level1_1";
        arr_Child = new GameFloor[11];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            arr_Child[i].Close();

        }

        // Must follow the loop: it reads every floor's BoxCollider bounds, so all floors need to
        // be in place.
        SetPivotAndWidthHigh();
    }
    /// <summary>
    /// Eleven level-10 rows with closed ends and the 60/20/20 closure roll on rows 1 to 9; no
    /// running man.
    /// </summary>
    public void Level1_2()
    {
        hvType = HV.VERTICAL;
        name = "Level1_2";
        arr_Child = new GameFloor[11];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;

            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                // Same three-way split as Bottom_2, rolled separately for each of the nine middle
                // rows.
                float rand = UnityEngine.Random.value;
                if (rand < 0.6f)
                {
                    arr_Child[i].Close();
                }
                else if (rand < 0.8f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }

        SetPivotAndWidthHigh();


    }
    //提升人概率
    public float GetRunningManRate()
    {
        // Rises by 0.02 per level from 0.3: level 0 gives 0.3, level 10 gives 0.5, and level 20
        // reaches 0.7. Only the upper end is clamped, so the value is read fresh for every roll
        // and follows the current level.
        float rate = 0.3f + GamePref.sInstance.CurrentLevel * 0.02f;

        // From level 20 on the chance stays at 0.7; level 25 would give 0.8 and is cut back.
        if (rate > 0.7f)
            rate = 0.7f;

        return rate;
    }
    public void Size1()
    {
        // Ten layouts, Size1_5 to Size1_14, with equal chance.
        int num = UnityEngine.Random.Range(0, 10);

        switch (num)
        {
            case 0:
                Size1_5();
                break;
            case 1:
                Size1_6();
                break;
            case 2:
                Size1_7();
                break;
            case 3:
                Size1_8();
                break;
            case 4:
                Size1_9();
                break;
            case 5:
                Size1_10();
                break;
            case 6:
                Size1_11();
                break;
            case 7:
                Size1_12();
                break;
            case 8:
                Size1_13();
                break;
            case 9:
                Size1_14();
                break;
            default:
                break;
        }

        // Runs after the chosen layout, so when data is set its hvtype overrides the HV.VERTICAL
        // that Size1_5 to Size1_11 write.
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }
    }

    /// <summary>
    /// Ten fixed rows. Rows 2 and 6 each get a walker with the level-based chance from
    /// GetRunningManRate.
    /// </summary>
    public void Size1_5()
    {
        hvType = HV.VERTICAL;
        name = "Size1_5";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        //length 10

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            // Rows 0, 1, 5, 7 and 8 take side closures, rows 2, 6 and 9 close fully, and rows 3
            // and 4 combine item-level calls with a full close.
            if (i == 0)
            {
                arr_Child[i].Close_Left();
            }
            else if (i == 1)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == 2)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                // GetRunningManRate is evaluated for each roll. At 0.5, the two rolls at rows 2
                // and 6 give no man 25 percent of the time, one man 50 percent and two men 25
                // percent.
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 3)
            {
                // Item 4 is closed on the Right, items 5 and 6 are switched off, then the whole
                // row is closed; row 4 repeats these three calls.
                arr_Child[i].Close(4, ItemShape.ShapeType.Right);
                arr_Child[i].SetItemNoActive(5, 6);
                arr_Child[i].Close();
            }
            else if (i == 4)
            {
                arr_Child[i].Close(4, ItemShape.ShapeType.Right);
                arr_Child[i].SetItemNoActive(5, 6);
                arr_Child[i].Close();
            }
            else if (i == 5)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == 6)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 7)
            {
                arr_Child[i].Close_Left();

            }
            else if (i == 8)
            {
                arr_Child[i].Close_Right();

            }
            else if (i == 9)
            {
                arr_Child[i].Close();
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// Side closures on rows 0, 1, 2, 5, 7 and 8, single-item Left closures on items 8 and 6 before
    /// full closes on rows 3 and 4, and one running-man roll at row 6.
    /// </summary>
    public void Size1_6()
    {
        hvType = HV.VERTICAL;
        name = "Size1_6";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        //length 10

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                arr_Child[i].Close_Left();
            }
            else if (i == 1)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == 2)
            {
                arr_Child[i].Close_Left();
            }
            else if (i == 3)
            {
                arr_Child[i].Close(8, ItemShape.ShapeType.Left);
                arr_Child[i].Close();
            }
            else if (i == 4)
            {
                arr_Child[i].Close(6, ItemShape.ShapeType.Left);
                arr_Child[i].Close();
            }
            else if (i == 5)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == 6)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 7)
            {
                arr_Child[i].Close_Left();

            }
            else if (i == 8)
            {
                arr_Child[i].Close_Right();

            }
            else if (i == 9)
            {
                arr_Child[i].Close();
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// Running-man rolls at rows 4 and 6; rows 2, 5 and 7 pair a single-item closure with a side
    /// closure.
    /// </summary>
    public void Size1_7()
    {
        hvType = HV.VERTICAL;
        name = "Size1_7";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        //length 10

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                arr_Child[i].Close_Left();
            }
            else if (i == 1)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == 2)
            {
                arr_Child[i].Close(6, ItemShape.ShapeType.Left);
                arr_Child[i].Close_Left();
            }
            else if (i == 3)
            {
                arr_Child[i].Close();
            }
            else if (i == 4)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 5)
            {
                arr_Child[i].Close(4, ItemShape.ShapeType.Left);
                arr_Child[i].Close_Right();
            }
            else if (i == 6)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 7)
            {
                arr_Child[i].Close(5, ItemShape.ShapeType.Right);
                arr_Child[i].Close_Left();

            }
            else if (i == 8)
            {
                arr_Child[i].Close_Right();

            }
            else if (i == 9)
            {
                arr_Child[i].Close();
            }
            else
            {

            }
        }
    }
    /// <summary>
    /// Running-man rolls at rows 3 and 7. Rows 2 and 7 close item 4 on the Right and switch off
    /// items 5 and 6 before the full close.
    /// </summary>
    public void Size1_8()
    {
        hvType = HV.VERTICAL;
        name = "Size1_8";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        //length 10

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == 1)
            {
                arr_Child[i].Close_Left();
            }
            else if (i == 2)
            {
                arr_Child[i].Close(4, ItemShape.ShapeType.Right);
                arr_Child[i].SetItemNoActive(5, 6);
                arr_Child[i].Close();
            }
            else if (i == 3)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 4)
            {
                arr_Child[i].Close_Left();
            }
            else if (i == 5)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == 6)
            {
                arr_Child[i].Close();
            }
            else if (i == 7)
            {
                arr_Child[i].Close(4, ItemShape.ShapeType.Right);
                arr_Child[i].SetItemNoActive(5, 6);
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    // Placed over the third item rather than the floor's centre, so arrItem needs
                    // at least three entries; this row was built with ten.
                    CreatRunningMan(arr_Child[i].arrItem[2].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 8)
            {
                arr_Child[i].Close_Right();

            }
            else if (i == 9)
            {
                arr_Child[i].Close();
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// Built in two passes: the first creates all ten rows, so every row exists before the second
    /// pass applies closures and the running-man roll.
    /// </summary>
    public void Size1_9()
    {
        name = "Size1_9";
        hvType = HV.VERTICAL;
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        //length 10

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;

            // Rows 7, 8 and 9 get eight items; the rest get ten.
            if (i == 8 || i == 9 || i == 10 || i == 7)
            {
                arr_Child[i].Init(pos, 8);
            }
            else
            {
                arr_Child[i].Init(pos, 10);
            }

        }
        for (int i = 0; i < len; i++)
        {
            // Row 0 keeps the plain Init layout.
            if (i == 0)
            {
                continue;

            }
            else if (i == 1)
            {
                // Odd rows 1, 3 and 5 close and drop the middle items 4 and 5; even rows 2, 4 and
                // 6 drop the four end items 0, 1, 8 and 9.
                arr_Child[i].Close();
                arr_Child[i].SetItemNoActive(4, 5);
            }
            else if (i == 2)
            {
                arr_Child[i].SetItemNoActive(0, 1, 8, 9);
            }
            else if (i == 3)
            {
                arr_Child[i].Close();
                arr_Child[i].SetItemNoActive(4, 5);
            }
            else if (i == 4)
            {

                arr_Child[i].SetItemNoActive(0, 1, 8, 9);
            }
            else if (i == 5)
            {
                arr_Child[i].Close();
                arr_Child[i].SetItemNoActive(4, 5);
            }
            else if (i == 6)
            {
                arr_Child[i].SetItemNoActive(0, 1, 8, 9);
            }
            else if (i == 7)
            {
                arr_Child[i].SetItemNoActive(3, 4);
                arr_Child[i].Close();

            }
            else if (i == 8)
            {
                arr_Child[i].Close();
                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    // Only row 8 rolls for a running man in this layout.
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i == 9)
            {
                arr_Child[i].Close();
            }
            else
            {

            }
        }
    }
    /// <summary>
    /// Rows 4 to 7 call Init with a third argument of true and then add items one by one with
    /// Creat. The layout ends with SetPivotAndWidthHigh, which Size1_12 to Size1_14 do not call.
    /// </summary>
    public void Size1_10()
    {
        hvType = HV.VERTICAL;
        name = "Size1_10";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                Vector3 pos = Vector3.up * 2 * i;

                arr_Child[i].Init(pos, 3);
            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 3.5f;

                arr_Child[i].Init(pos, 3);
                arr_Child[i].Close_Right();
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i;

                arr_Child[i].Init(pos, 3);
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 1.5f;

                arr_Child[i].Init(pos, 7);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;

                arr_Child[i].Init(pos, 10, true);

                arr_Child[i].Creat(0, ItemShape.ShapeType.Left);
                arr_Child[i].Creat(2, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(3, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(4, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(5, ItemShape.ShapeType.Bottom);
            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i;

                arr_Child[i].Init(pos, 10, true);

                arr_Child[i].Creat(4, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(5, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(6, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(7, ItemShape.ShapeType.Bottom);

                // Index 7 gets two Creat calls, Bottom then Right; row 6 does the same at index 4
                // with Left then Bottom.
                arr_Child[i].Creat(7, ItemShape.ShapeType.Right);
            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.up * 2 * i;

                arr_Child[i].Init(pos, 10, true);
                arr_Child[i].Creat(4, ItemShape.ShapeType.Left);
                arr_Child[i].Creat(4, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(5, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(6, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(7, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(8, ItemShape.ShapeType.Bottom);
            }
            else if (i == 7)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10, true);

                arr_Child[i].Creat(6, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(7, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(8, ItemShape.ShapeType.Bottom);
                arr_Child[i].Creat(9, ItemShape.ShapeType.Bottom);
            }
            else if (i == 8)
            {

                Vector3 pos = Vector3.up * 2 * i;

                arr_Child[i].Init(pos, 10);
                arr_Child[i].SetItemNoActive(0, 1, 2);
                arr_Child[i].Close_Right();
            }
            else if (i == 9)
            {
                Vector3 pos = Vector3.up * 2 * i;

                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }
    /// <summary>
    /// Ten open level-10 rows with only the top closed, plus a linked pair of sphere props at (0,
    /// 0, 0) and (0, 4, 0).
    /// </summary>
    public void Size1_11()
    {
        hvType = HV.VERTICAL;
        name = "Size1_11";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        //length 10

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;


            arr_Child[i].Init(pos, 10);

            if (i == len - 1)
            {
                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();

        // Stored before the prop is created so ResetGameRegion can put the prop back here.
        this.left_startPos = new Vector3(0, 0, 0);

        left = CreatProp(PropType.Left_Sphere, left_startPos);

        right_startPos = new Vector3(0, 4, 0);

        right = CreatProp(PropType.Right_Sphere, right_startPos);

        // The link is made in both directions, so each prop is told about the other.
        left.SetOther(right);

        right.SetOther(left);
    }

    /// <summary>
    /// Hand-placed rows with a fixed running man on row 6. There is no SetPivotAndWidthHigh call
    /// here, so pivot, width and high keep their earlier values.
    /// </summary>
    public void Size1_12()
    {
        name = "Size1_12";
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[10];

        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //定死位置吧
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close_Left();
                // Items 4 and 5 are switched off after the left closure.
                arr_Child[i].SetItemNoActive(4, 5);

            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 2);

            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 2f;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 3)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 3f;
                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close_Right();

            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 5)
            {
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 2f;
                arr_Child[i].Init(pos, 5);

            }
            else if (i == 6)
            {

                //定死位置吧
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();

                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);

            }
            else if (i == 7)
            {
                //占位置
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 8)
            {
                //占位置
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 4);

            }
            else if (i == 9)
            {
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Pairs of seven-item rows offset 1.5 left and right, with three-item rows between them, and
    /// two sphere props created at the centres of rows 1 and 2.
    /// </summary>
    public void Size1_13()
    {
        name = "Size1_13";
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[10];

        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //定死位置吧
                Vector3 pos = Vector3.zero;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();
            }
            else if (i == 1)
            {
                //占位置
                Vector3 pos = Vector3.up * i * 2 + Vector3.left * 1.5f;
                arr_Child[i].Init(pos, 7);

                Vector3 rightStart = Vector3.up * i * 2;
                // The Left_Sphere goes at the unshifted centre of row 1, (0, 2, 0), while the
                // floor itself sits 1.5 to the left, and this vector is stored as left_startPos
                // for ResetGameRegion. The two props are created in separate iterations, and this
                // method does not link them with SetOther.
                this.left = CreatProp(PropType.Left_Sphere, rightStart);

                this.left_startPos = rightStart;
            }
            else if (i == 2)
            {
                //占位置
                Vector3 pos = Vector3.up * i * 2 + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 7);

                Vector3 rightStart = Vector3.up * i * 2;
                this.right = CreatProp(PropType.Right_Sphere, rightStart);

                this.right_startPos = rightStart;
            }
            else if (i == 3)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 4)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2 + Vector3.left * 1.5f;
                arr_Child[i].Init(pos, 7);
            }
            else if (i == 5)
            {
                //占位置
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 7);
            }
            else if (i == 6)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 7)
            {
                //占位置
                Vector3 pos = Vector3.up * 2 * i + Vector3.left * 1.5f;
                arr_Child[i].Init(pos, 7);
            }
            else if (i == 8)
            {
                //占位置
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 7);
            }
            else if (i == 9)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();
            }
        }
    }
    /// <summary>
    /// Two running men on the lowest rows, and a row 6 whose seven items start at zero scale. The
    /// name "Size1_14" selects the branches in CloseFloorAndShowFloor and ResetGameRegion that grow
    /// and shrink that row.
    /// </summary>
    public void Size1_14()
    {
        name = "Size1_14";
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[10];

        for (int i = 0; i < arr_Child.Length; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();

                arr_Child[i].Close(2, ItemShape.ShapeType.Left);

                // Four units left of row 0's centre; row 1's man goes three units right.
                CreatRunningMan_Close(arr_Child[i].transform.position + Vector3.left * 4 + Vector3.up * 0.1f, arr_Child[i]);

            }
            else if (i == 1)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close();

                arr_Child[i].ChangeType(ItemShape.ShapeType.Bottom_Disappear, 1);



                arr_Child[i].Close(5, ItemShape.ShapeType.Left);


                CreatRunningMan(arr_Child[i].transform.position + Vector3.right * 3 + Vector3.up * 0.1f, arr_Child[i]);


            }
            else if (i == 2)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 10);
                arr_Child[i].Close_Right();
            }
            else if (i == 3)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2;
                arr_Child[i].Init(pos, 3);

            }
            else if (i == 4)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2 + Vector3.left * 1.5f;
                arr_Child[i].Init(pos, 7);
                arr_Child[i].Close();
            }
            else if (i == 5)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 7);

            }
            else if (i == 6)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2 + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 7);

                // ResetGameRegion shrinks the same seven items of row 6 again.
                arr_Child[i].SetScale0(0, 1, 2, 3, 4, 5, 6);
            }
            else if (i == 7)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * 2 * i + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 7);

            }
            else if (i == 8)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * i * 2 + Vector3.right * 1.5f;
                arr_Child[i].Init(pos, 7);
            }
            else if (i == 9)
            {
                //定死位置吧
                Vector3 pos = Vector3.up * 2 * i;
                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close();
            }
        }
    }
    public void Size2_Left()
    {
        float rand = UnityEngine.Random.value;
        // eveRate is 1, so Size2_Left_1 runs for every draw below 1.
        float eveRate = 1f / 1f;
        if (rand < eveRate)
        {
            Size2_Left_1();
        }
    }
    /// <summary>
    /// Ten level-10 rows stepping 10 left and 2 up, with row 8 closed on the left and the top row
    /// fully closed.
    /// </summary>
    public void Size2_Left_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size2_Left_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i + Vector3.left * i * 10;
            if (i == arr_Child.Length - 1)
            {
                // For i = 9 this gives (-80, 18), straight above row 8 at (-80, 16).
                pos = Vector3.up * 2 * i + Vector3.left * (i - 1) * 10;
            }

            arr_Child[i].Init(pos, 10);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 2)
            {
                arr_Child[i].Close_Left();
            }
        }

        SetPivotAndWidthHigh();
    }
    public void Size2_Right()
    {
        float rand = UnityEngine.Random.value;
        // Same single choice as Size2_Left.
        float eveRate = 1f / 1f;
        if (rand < eveRate)
        {
            Size2_Right_1();
        }
    }
    /// <summary>
    /// Mirror of Size2_Left_1 stepping right, with row 8 closed on the right.
    /// </summary>
    public void Size2_Right_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size2_Right_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i + Vector3.right * i * 10;

            if (i == arr_Child.Length - 1)
            {
                pos = Vector3.up * 2 * i + Vector3.right * (i - 1) * 10;
            }

            arr_Child[i].Init(pos, 10);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 2)
            {
                arr_Child[i].Close_Right();
            }
        }

        SetPivotAndWidthHigh();
    }
    public void Size3()
    {
        float rand = UnityEngine.Random.value;
        // Three equal bands of the draw: 0.2 picks Size3_1, 0.5 picks Size3_2 and 0.9 picks
        // Size3_3.
        float eveRate = 1f / 3f;
        if (rand < eveRate)
        {
            Size3_1();
        }
        else if (rand < eveRate * 2)
        {
            Size3_2();
        }
        else if (rand < eveRate * 3)
        {
            Size3_3();
        }
    }

    /// <summary>
    /// num = i + 1 is even for odd rows, so rows 1, 3, 5 and 7 take Close_Right and rows 0, 2, 4, 6
    /// and 8 take Close_Left; row 9 closes fully.
    /// </summary>
    public void Size3_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size3_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;



            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                int num = i + 1;
                if (num % 2 == 0)
                {
                    arr_Child[i].Close_Right();
                }
                else
                {
                    arr_Child[i].Close_Left();
                }
            }
        }

        SetPivotAndWidthHigh();
    }
    /// <summary>
    /// Same as Size3_1 with the sides swapped.
    /// </summary>
    public void Size3_2()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size3_2";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;



            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                int num = i + 1;
                if (num % 2 == 0)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Ten open five-item rows with a closed top and a linked sphere pair at (2.5, 0, 0) and (-2.5,
    /// 4, 0).
    /// </summary>
    public void Size3_3()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size3_3";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;



            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();

        this.left_startPos = new Vector3(2.5f, 0, 0);

        left = CreatProp(PropType.Left_Sphere, left_startPos);

        right_startPos = new Vector3(-2.5f, 4, 0);

        right = CreatProp(PropType.Right_Sphere, right_startPos);

        left.SetOther(right);

        right.SetOther(left);
    }

    /// <summary>
    /// Rows drift 1 unit left per row. Row 0 and the odd rows get 5 items and rows 2, 4, 6 and 8
    /// get 7, and side closures alternate as in Size3_1.
    /// </summary>
    public void Size4_Left_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size4_Left_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i + Vector3.left * i * 1;




            // (i + 1) % 2 == 0 holds for odd i; with i == 0 added, rows 0, 1, 3, 5, 7 and 9 take 5
            // items.
            if ((i + 1) % 2 == 0 || i == 0)
            {
                arr_Child[i].Init(pos, 5);
            }
            else
            {
                arr_Child[i].Init(pos, 7);
            }


            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                int num = i + 1;
                if (num % 2 == 0)
                {
                    arr_Child[i].Close_Right();
                }
                else
                {
                    arr_Child[i].Close_Left();
                }
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Mirror of Size4_Left_1 drifting right, with the closure sides swapped.
    /// </summary>
    public void Size4_Right_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size4_Right_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i + Vector3.right * i * 1;

            if ((i + 1) % 2 == 0 || i == 0)
            {
                arr_Child[i].Init(pos, 5);
            }
            else
            {
                arr_Child[i].Init(pos, 7);
            }




            if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                int num = i + 1;
                if (num % 2 == 0)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }

        SetPivotAndWidthHigh();
    }
    public void Size5()
    {
        // Six layouts with equal chance.
        int num = UnityEngine.Random.Range(0, 6);
        switch (num)
        {
            case 0:

                Size5_1();
                break;
            case 1:

                Size5_2();
                break;
            case 2:

                Size5_3();
                break;
            case 3:

                Size5_4();
                break;
            case 4:

                Size5_5();
                break;
            case 5:

                Size5_6();
                break;
            default:

                break;
        }
    }
    /// <summary>
    /// Ten closed eight-item rows. The five even rows each roll for a running man, so at a rate of
    /// 0.5 about 2.5 men appear on average.
    /// </summary>
    public void Size5_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size5_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;

            arr_Child[i].Init(pos, 8);


            arr_Child[i].Close();

            if (i % 2 == 0)
            {
                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
        }

        SetPivotAndWidthHigh();
    }
    /// <summary>
    /// Rows 0 and 8 are closed with a running-man roll each. Rows 1 to 7 alternate, Close_Left on
    /// even rows and Close_Right on odd ones, and row 9 is closed.
    /// </summary>
    public void Size5_2()
    {
        name = "Size5_2";
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;

            arr_Child[i].Init(pos, 8);


            if (i == 0 || i == arr_Child.Length - 2)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i < arr_Child.Length - 1)
            {
                if ((i + 2) % 2 == 0)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
            else
            {
                arr_Child[i].Close();
                // Only row 9 reaches this branch, where i equals Length - 1, so the roll inside
                // does not run.
                if (i != arr_Child.Length - 1)
                {
                    float rand = UnityEngine.Random.value;
                    if (rand < GetRunningManRate())
                    {
                        CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                    }
                }
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Same as Size5_2 with the side closures swapped.
    /// </summary>
    public void Size5_3()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size5_3";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;

            arr_Child[i].Init(pos, 8);


            if (i == 0 || i == arr_Child.Length - 2)
            {
                arr_Child[i].Close();

                float rand = UnityEngine.Random.value;
                if (rand < GetRunningManRate())
                {
                    CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                }
            }
            else if (i < arr_Child.Length - 1)
            {
                if ((i + 2) % 2 == 0)
                {
                    arr_Child[i].Close_Right();
                }
                else
                {
                    arr_Child[i].Close_Left();
                }
            }
            else
            {
                arr_Child[i].Close();
                if (i != arr_Child.Length - 1)
                {
                    float rand = UnityEngine.Random.value;
                    if (rand < GetRunningManRate())
                    {
                        CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                    }
                }
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Ten closed eight-item rows with one running man.
    /// </summary>
    public void Size5_4()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size5_4";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        // Range(0, 9) gives 0 to 8, so the top row never gets the man.
        int spec = UnityEngine.Random.Range(0, arr_Child.Length - 1);

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;

            arr_Child[i].Init(pos, 8);


            arr_Child[i].Close();

            if (i == spec)
            {
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Rows 0 to 8 alternate halves: even rows drop items 0 to 3 and close right, odd rows drop 4
    /// to 7 and close left. Row 9 closes fully.
    /// </summary>
    public void Size5_5()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size5_5";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        int spec = UnityEngine.Random.Range(0, arr_Child.Length - 1);

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;


            if (i == 0)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();

            }
            else if (i == 1)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7);
                arr_Child[i].Close_Left();
            }
            else if (i == 2)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();
            }
            else if (i == 3)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7);
                arr_Child[i].Close_Left();
            }
            else if (i == 4)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();
            }
            else if (i == 5)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7);
                arr_Child[i].Close_Left();
            }
            else if (i == 6)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();
            }
            else if (i == 7)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7);
                arr_Child[i].Close_Left();
            }
            else if (i == 8)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();
            }
            else
            {
                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Like Size5_5, but rows 2, 5 and 8 are left as full, open eight-item rows, and the half
    /// pattern restarts after each of them.
    /// </summary>
    public void Size5_6()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size5_6";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        int spec = UnityEngine.Random.Range(0, arr_Child.Length - 1);

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i;


            if (i == 0)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();

            }
            else if (i == 1)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7);
                arr_Child[i].Close_Left();
            }
            else if (i == 2)
            {
                arr_Child[i].Init(pos, 8);
            }
            else if (i == 3)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();
            }
            else if (i == 4)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7);
                arr_Child[i].Close_Left();
            }
            else if (i == 5)
            {
                arr_Child[i].Init(pos, 8);
            }
            else if (i == 6)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(0, 1, 2, 3);
                arr_Child[i].Close_Right();
            }
            else if (i == 7)
            {
                arr_Child[i].Init(pos, 8);
                arr_Child[i].SetItemNoActive(4, 5, 6, 7);
                arr_Child[i].Close_Left();
            }
            else if (i == 8)
            {
                arr_Child[i].Init(pos, 8);
            }
            else
            {
                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }

    public void Size6_Left()
    {
        // Same single choice as Size2_Left.
        float rand = UnityEngine.Random.value;
        float eveRate = 1f / 1f;
        if (rand < eveRate)
        {
            Size6_Left_1();
        }
    }
    /// <summary>
    /// Ten five-item rows stepping 5 left and 2 up. The top row sits above row 8 at (-40, 18); row
    /// 8 is closed on the left and the top fully.
    /// </summary>
    public void Size6_Left_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size6_Left_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i + Vector3.left * i * 5;


            if (i == arr_Child.Length - 1)
            {
                pos = Vector3.up * 2 * i + Vector3.left * (i - 1) * 5;
            }
            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 2)
            {
                arr_Child[i].Close_Left();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }


    public void Size6_Right()
    {
        // Same single choice as Size2_Left.
        float rand = UnityEngine.Random.value;
        float eveRate = 1f / 1f;
        if (rand < eveRate)
        {
            Size6_Right_1();
        }
    }

    /// <summary>
    /// Mirror of Size6_Left_1 to the right, with row 8 closed on the right.
    /// </summary>
    public void Size6_Right_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size6_Right_1";
        arr_Child = new GameFloor[10];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {

            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);
            Vector3 pos = Vector3.up * 2 * i + Vector3.right * i * 5;


            if (i == arr_Child.Length - 1)
            {
                pos = Vector3.up * 2 * i + Vector3.right * (i - 1) * 5;
            }
            arr_Child[i].Init(pos, 5);

            if (i == arr_Child.Length - 2)
            {
                arr_Child[i].Close_Right();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }
    public void Size7_Left()
    {
        // Even split between Size7_Left_1 and Size7_Left_2.
        float rand = UnityEngine.Random.value;
        float eveRate = 1f / 2f;
        if (rand < eveRate)
        {
            Size7_Left_1();
        }
        else if (rand < eveRate * 2)
        {
            Size7_Left_2();
        }
    }

    /// <summary>
    /// Fourteen hand-placed rows climbing leftward to a closed top at (-50, 18). Rows 5, 8 and 12
    /// close on the left and rows 6 and 9 on the right.
    /// </summary>
    public void Size7_Left_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size7_Left_1";
        arr_Child = new GameFloor[14];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.up * (2) * i;

                arr_Child[i].Init(pos, 8);
            }
            else if (i == 1)
            {
                // Row 1 sits 7 left at the base height, and row 2 sits directly above it.
                Vector3 pos = Vector3.left * 7;

                arr_Child[i].Init(pos, 4);
            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.left * 7 + Vector3.up * 2;

                arr_Child[i].Init(pos, 4);
            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.left * 8.5f + Vector3.up * 4;

                arr_Child[i].Init(pos, 7);
            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.left * 14 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);
            }

            else if (i == 5)
            {
                // Row 5 drops back to y 4 while moving further left.
                Vector3 pos = Vector3.left * 20 + Vector3.up * 4;

                arr_Child[i].Init(pos, 8);


                arr_Child[i].Close_Left();

            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.left * 22 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close_Right();
            }
            else if (i == 7)
            {
                Vector3 pos = Vector3.left * 28 + Vector3.up * 8;

                arr_Child[i].Init(pos, 6);
            }
            else if (i == 8)
            {
                Vector3 pos = Vector3.left * 32 + Vector3.up * 10;

                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close_Left();
            }
            else if (i == 9)
            {
                Vector3 pos = Vector3.left * 34.5f + Vector3.up * 12;

                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close_Right();
            }
            else if (i == 10)
            {
                Vector3 pos = Vector3.left * 39 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);
            }
            else if (i == 11)
            {
                Vector3 pos = Vector3.left * 44 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);
            }

            else if (i == 12)
            {
                Vector3 pos = Vector3.left * 50 + Vector3.up * 16;

                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close_Left();
            }
            else
            {
                Vector3 pos = Vector3.left * 50 + Vector3.up * 18;

                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }
    /// <summary>
    /// Same as Size7_Left_1 except row 2 at x -9 instead of -7 and row 7 at x -27 instead of -28.
    /// </summary>
    public void Size7_Left_2()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size7_Left_2";
        arr_Child = new GameFloor[14];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.up * (2) * i;

                arr_Child[i].Init(pos, 8);

            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.left * 7;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.left * 9 + Vector3.up * 2;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.left * 8.5f + Vector3.up * 4;

                arr_Child[i].Init(pos, 7);

            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.left * 14 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);

            }

            else if (i == 5)
            {
                Vector3 pos = Vector3.left * 20 + Vector3.up * 4;

                arr_Child[i].Init(pos, 8);


                arr_Child[i].Close_Left();

            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.left * 22 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close_Right();

            }
            else if (i == 7)
            {
                Vector3 pos = Vector3.left * 27 + Vector3.up * 8;

                arr_Child[i].Init(pos, 6);

            }
            else if (i == 8)
            {
                Vector3 pos = Vector3.left * 32 + Vector3.up * 10;

                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close_Left();
            }
            else if (i == 9)
            {
                Vector3 pos = Vector3.left * 34.5f + Vector3.up * 12;

                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close_Right();

            }
            else if (i == 10)
            {
                Vector3 pos = Vector3.left * 39 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 11)
            {
                Vector3 pos = Vector3.left * 44 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);


            }

            else if (i == 12)
            {
                Vector3 pos = Vector3.left * 50 + Vector3.up * 16;

                arr_Child[i].Init(pos, 8);


                arr_Child[i].Close_Left();


            }
            else if (i == 13)
            {
                Vector3 pos = Vector3.left * 50 + Vector3.up * 18;

                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }

    public void Size7_Right()
    {
        // Even split between Size7_Right_1 and Size7_Right_2.
        float rand = UnityEngine.Random.value;
        float eveRate = 1f / 2f;
        if (rand < eveRate)
        {
            Size7_Right_1();
        }
        else if (rand < eveRate * 2)
        {
            Size7_Right_2();
        }
    }
    /// <summary>
    /// Mirror of Size7_Left_1 to the right, with the side closures swapped.
    /// </summary>
    public void Size7_Right_1()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size7_Right_1";
        arr_Child = new GameFloor[14];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.up * (2) * i;

                arr_Child[i].Init(pos, 8);

            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.right * 7;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.right * 7 + Vector3.up * 2;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.right * 8.5f + Vector3.up * 4;

                arr_Child[i].Init(pos, 7);


            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.right * 14 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);

            }

            else if (i == 5)
            {
                Vector3 pos = Vector3.right * 20 + Vector3.up * 4;

                arr_Child[i].Init(pos, 8);


                arr_Child[i].Close_Right();

            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.right * 22 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close_Left();

            }
            else if (i == 7)
            {
                Vector3 pos = Vector3.right * 28 + Vector3.up * 8;

                arr_Child[i].Init(pos, 6);

            }
            else if (i == 8)
            {
                Vector3 pos = Vector3.right * 32 + Vector3.up * 10;

                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close_Right();
            }
            else if (i == 9)
            {
                Vector3 pos = Vector3.right * 34.5f + Vector3.up * 12;

                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close_Left();

            }
            else if (i == 10)
            {
                Vector3 pos = Vector3.right * 39 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 11)
            {
                Vector3 pos = Vector3.right * 44 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);


            }

            else if (i == 12)
            {
                Vector3 pos = Vector3.right * 50 + Vector3.up * 16;

                arr_Child[i].Init(pos, 8);


                arr_Child[i].Close_Right();


            }
            else if (i == 13)
            {
                Vector3 pos = Vector3.right * 50 + Vector3.up * 18;

                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Mirror of Size7_Left_2: row 2 at x 9 and row 7 at x 27.
    /// </summary>
    public void Size7_Right_2()
    {
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size7_Right_2";
        arr_Child = new GameFloor[14];
        int len = arr_Child.Length;

        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            if (i == 0)
            {
                //底部
                Vector3 pos = Vector3.up * (2) * i;

                arr_Child[i].Init(pos, 8);

            }
            else if (i == 1)
            {
                Vector3 pos = Vector3.right * 7;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 2)
            {
                Vector3 pos = Vector3.right * 9 + Vector3.up * 2;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 3)
            {
                Vector3 pos = Vector3.right * 8.5f + Vector3.up * 4;

                arr_Child[i].Init(pos, 7);

            }
            else if (i == 4)
            {
                Vector3 pos = Vector3.right * 14 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);

            }

            else if (i == 5)
            {
                Vector3 pos = Vector3.right * 20 + Vector3.up * 4;

                arr_Child[i].Init(pos, 8);


                arr_Child[i].Close_Right();

            }
            else if (i == 6)
            {
                Vector3 pos = Vector3.right * 22 + Vector3.up * 6;

                arr_Child[i].Init(pos, 4);
                arr_Child[i].Close_Left();

            }
            else if (i == 7)
            {
                Vector3 pos = Vector3.right * 27 + Vector3.up * 8;

                arr_Child[i].Init(pos, 6);

            }
            else if (i == 8)
            {
                Vector3 pos = Vector3.right * 32 + Vector3.up * 10;

                arr_Child[i].Init(pos, 10);

                arr_Child[i].Close_Right();
            }
            else if (i == 9)
            {
                Vector3 pos = Vector3.right * 34.5f + Vector3.up * 12;

                arr_Child[i].Init(pos, 5);

                arr_Child[i].Close_Left();

            }
            else if (i == 10)
            {
                Vector3 pos = Vector3.right * 39 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);


            }
            else if (i == 11)
            {
                Vector3 pos = Vector3.right * 44 + Vector3.up * 14;

                arr_Child[i].Init(pos, 4);


            }

            else if (i == 12)
            {
                Vector3 pos = Vector3.right * 50 + Vector3.up * 16;

                arr_Child[i].Init(pos, 8);


                arr_Child[i].Close_Right();


            }
            else if (i == 13)
            {
                Vector3 pos = Vector3.right * 50 + Vector3.up * 18;

                arr_Child[i].Init(pos, 8);

                arr_Child[i].Close();
            }
        }

        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Six closed level-10 rows whose four middle rows have their left and right children shrunk to
    /// zero, with a running man from CreatRunningMan_Close on row 0. Both regionName and name are
    /// set; CloseFloorAndShowFloor and ResetGameRegion check the name "Size8" to grow and shrink
    /// those sides.
    /// </summary>
    public void Size8()
    {
        regionName = RegionName.SIZE8;
        if (data != null)
        {
            hvType = data.hvtype;

            dirType = data.dirtype;
        }


        name = "Size8";
        arr_Child = new GameFloor[6];
        int len = arr_Child.Length;
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;
            arr_Child[i].Init(pos, 10);

            arr_Child[i].Close();
            if (i == 0 || i == arr_Child.Length - 1)
            {

            }
            else
            {
                // The bottom and top rows keep their sides; rows 1 to 4 hide theirs until
                // CloseFloorAndShowFloor.
                arr_Child[i].left.transform.localScale = Vector3.zero;
                arr_Child[i].right.transform.localScale = Vector3.zero;
            }


            if (i == 0)
            {
                CreatRunningMan_Close(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
        }
        SetPivotAndWidthHigh();
    }

    /// <summary>
    /// Runs once per arming: it plays the GamePool sound and grows the pieces the current layout
    /// hid. Size8 and Size1_14 are recognised by name and four other layouts by regionName. The two
    /// checks are separate chains, so both are evaluated on every call.
    /// </summary>
    public void CloseFloorAndShowFloor()
    {
        if (closed)
            return;

        // Set before any other work, so any further call returns at the guard until
        // ResetGameRegion clears it.
        closed = true;


        // Reached once per arming, so the sound plays once even when several callers trigger this
        // method.
        GamePool.Spawn_填坑声音(this);


        if (name == "Size8")
        {
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 0 || i == arr_Child.Length - 1)
                {

                }
                else
                {
                    // DOTween's DOScale with a float end value tweens all three scale axes to 1
                    // over 0.4 seconds.
                    arr_Child[i].left.transform.DOScale(1, 0.4f);
                    arr_Child[i].right.transform.DOScale(1, 0.4f);
                }
            }
        }
        else if (name == "Size1_14")
        {
            // Size1_14 shrinks the items of row 6 with SetScale0, so this grows those items back.
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 6)
                {
                    for (int j = 0; j < arr_Child[i].arrItem.Length; j++)
                    {
                        arr_Child[i].arrItem[j].transform.DOScale(1, 0.4f);
                    }
                }
            }
        }

        if (regionName == RegionName.V_M_长10_7层_1)
        {
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 5)
                {
                    // Grows the whole row that Func_V_M_长10_7层_1 built at zero scale.
                    arr_Child[i].transform.DOScale(1, 0.4f);
                }
            }
        }
        else if (regionName == RegionName.V_M_长10_6层_5)
        {
            for (int i = 0; i < arr_Child.Length; i++)
            {
                for (int j = 0; j < arr_Child[i].arrItem.Length; j++)
                {
                    var item = arr_Child[i].arrItem[j];

                    // Only items that are at zero scale when this runs are grown, over 0.3
                    // seconds. Unity's Vector3 equality is approximate, so near-zero scales match
                    // too, and items already visible are left alone.
                    if (item.transform.localScale == Vector3.zero)
                    {
                        item.transform.DOScale(1, 0.3f);
                    }
                }
            }
        }
        else if (regionName == RegionName.V_M_长10_5层_9)
        {
            // Same zero-scale scan as above; here it reaches row 3 of Func_V_M_长10_5层_9.
            for (int i = 0; i < arr_Child.Length; i++)
            {
                for (int j = 0; j < arr_Child[i].arrItem.Length; j++)
                {
                    var item = arr_Child[i].arrItem[j];

                    if (item.transform.localScale == Vector3.zero)
                    {
                        item.transform.DOScale(1, 0.3f);
                    }
                }
            }
        }
        else if (regionName == RegionName.V_M_长10_5层_10)
        {
            // Same scan; here it reaches row 3 of Func_V_M_长10_5层_10.
            for (int i = 0; i < arr_Child.Length; i++)
            {
                for (int j = 0; j < arr_Child[i].arrItem.Length; j++)
                {
                    var item = arr_Child[i].arrItem[j];

                    if (item.transform.localScale == Vector3.zero)
                    {
                        item.transform.DOScale(1, 0.3f);
                    }
                }
            }
        }
    }




    public void End()
    {
        // Even split between End1 and End2.
        float rand = UnityEngine.Random.value;
        float eveRate = 1f / 2f;
        if (rand < eveRate)
        {
            End1();
        }
        else if (rand < eveRate * 2)
        {
            End2();
        }
    }

    /// <summary>
    /// Eleven closed level-10 rows with one running man.
    /// </summary>
    public void End1()
    {
        hvType = HV.VERTICAL;
        name = "End1";
        arr_Child = new GameFloor[11];
        int len = arr_Child.Length;

        // Range(1, 10) gives 1 to 9, so neither the bottom nor the top row gets the man.
        int spec = UnityEngine.Random.Range(1, arr_Child.Length - 1);
        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;
            arr_Child[i].Init(pos, 10);

            arr_Child[i].Close();

            if (i == spec)
            {
                CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
            }
        }

        SetPivotAndWidthHigh();
    }
    /// <summary>
    /// Like Bottom_2 with eleven rows: the first of rows 1 to 9 to roll a full Close gets the
    /// running man. No man appears only if all nine rows roll 0.6 or more, 0.4 to the ninth power,
    /// about 0.026 percent.
    /// </summary>
    public void End2()
    {
        bool spec = false;
        hvType = HV.VERTICAL;
        name = "End2";
        arr_Child = new GameFloor[11];
        int len = arr_Child.Length;


        for (int i = 0; i < len; i++)
        {
            arr_Child[i] = GameObject.Instantiate(GameRoot.Instance.gameFloor_prebfa, transform);

            Vector3 pos = Vector3.up * 2 * i;
            arr_Child[i].Init(pos, 10);

            if (i == 0)
            {
                arr_Child[i].Close();
            }
            else if (i == arr_Child.Length - 1)
            {
                arr_Child[i].Close();
            }
            else
            {
                float rand = UnityEngine.Random.value;
                if (rand < 0.6f)
                {
                    arr_Child[i].Close();
                    float rand_2 = UnityEngine.Random.value;
                    // spec flips right after the man is created, so later rows that roll Close
                    // skip this block.
                    if (!spec)
                    {
                        CreatRunningMan(arr_Child[i].transform.position + Vector3.up * 0.1f, arr_Child[i]);
                        spec = true;
                    }
                }
                else if (rand < 0.8f)
                {
                    arr_Child[i].Close_Left();
                }
                else
                {
                    arr_Child[i].Close_Right();
                }
            }
        }
        SetPivotAndWidthHigh();
    }





    /// <summary>
    /// Undoes the visible changes of one play. Props go back to their start positions, the hidden
    /// pieces of the six layouts known to CloseFloorAndShowFloor are shrunk again with closed
    /// cleared, and every disappearing item's component is reset. Layouts outside those branches
    /// keep closed as it is.
    /// </summary>
    public void ResetGameRegion()
    {

        // Writes the stored start vectors as local positions; props that are null, as in layouts
        // without spheres, are skipped.
        if (left != null)
        {
            left.transform.localPosition = left_startPos;
        }
        if (right != null)
        {
            right.transform.localPosition = right_startPos;

        }
        // The index lists in these branches must match the ones the builders passed to SetScale0
        // or localScale, because only those pieces are shrunk again here.
        if (regionName == RegionName.V_M_长10_7层_1)
        {
            closed = false;
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 5)
                {
                    arr_Child[i].transform.localScale = Vector3.zero;
                }
            }
        }
        else if (regionName == RegionName.V_M_长10_5层_9)
        {
            closed = false;
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 3)
                {
                    arr_Child[i].SetScale0(0, 1, 2, 3, 4);
                }
            }
        }
        else if (regionName == RegionName.V_M_长10_6层_5)
        {
            closed = false;
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 2)
                {
                    arr_Child[i].SetScale0(2, 3, 4);
                }
                else if (i == 3)
                {
                    arr_Child[i].SetScale0(2, 3, 4);
                }
                else if (i == 4)
                {
                    arr_Child[i].SetScale0(2, 3, 4, 5, 6, 7, 8);
                }
            }
        }
        else if (regionName == RegionName.V_M_长10_5层_10)
        {
            closed = false;
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 3)
                {
                    arr_Child[i].SetScale0(0, 1, 2, 3, 4, 5, 6, 7);
                }
            }
        }
        // A separate chain from the regionName one above, so a region built by Size8, which sets
        // both fields, is handled here.
        if (name == "Size8")
        {
            closed = false;
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 0 || i == arr_Child.Length - 1)
                {

                }
                else
                {
                    arr_Child[i].left.transform.localScale = Vector3.zero;
                    arr_Child[i].right.transform.localScale = Vector3.zero;
                }

            }
        }
        else if (name == "Size1_14")
        {
            closed = false;
            for (int i = 0; i < arr_Child.Length; i++)
            {
                if (i == 6)
                {
                    arr_Child[i].SetScale0(0, 1, 2, 3, 4, 5, 6);
                }
            }
        }

        // Runs for every layout. Unity's bool conversion on a component is false for null or
        // destroyed references, so items without a given disappear component are skipped.
        for (int i = 0; i < arr_Child.Length; i++)
        {
            for (int j = 0; j < arr_Child[i].arrItem.Length; j++)
            {
                var item = arr_Child[i].arrItem[j];
                if (item.disBottom)
                {
                    item.disBottom.DisBottomReSet();
                }
                if (item.disLeft)
                {
                    item.disLeft.DisLeftReset();
                }
                if (item.disRight)
                {
                    item.disRight.DisRightReset();
                }

            }
        }
    }

    /// <summary>
    /// Axis-aligned rectangle overlap using each region's pivot, width and high. It returns false
    /// when one rectangle lies wholly left, right, below or above the other, and edges that only
    /// touch count as separate. Example: A at (0, 0) with width 10 against B at x 10: px &lt;= px2
    /// and 0 + 10 &lt;= 10, so false; with B at x 9 and overlapping heights, all four tests fail
    /// and it returns true.
    /// </summary>
    public bool Func_是否相交(GameRegion other)
    {
        float px = this.pivot.x;
        float py = this.pivot.y;
        float pw = this.width;
        float ph = this.high;

        float px2 = other.pivot.x;
        float py2 = other.pivot.y;
        float pw2 = other.width;
        float ph2 = other.high;

        // Left edge of this rectangle at or beyond the right edge of the other.
        if (px >= px2 && px >= (px2 + pw2))
        {
            return false;
        }
        else if (px <= px2 && (px + pw) <= px2)
        {
            return false;
        }
        else if (py >= py2 && py >= (py2 + ph2))
        {
            return false;
        }
        else if (py <= py2 && (py + ph) <= py2)
        {
            return false;
        }


        // Reached only when the rectangles share area on both axes. Both regions must have run
        // SetPivotAndWidthHigh for the answer to reflect their current floors.
        return true;
    }
    /// <summary>
    /// Computes the smallest world-space box around every floor's BoxCollider and stores its corner
    /// and size for Func_是否相交.
    /// </summary>
    public void SetPivotAndWidthHigh()
    {
        // Seeded with the opposite extremes so the first floor sets all four values; with an empty
        // arr_Child they would stay at these seeds.
        float x_Min = float.MaxValue, x_Max = float.MinValue, y_Min = float.MaxValue, y_Max = float.MinValue;
        for (int i = 0; i < arr_Child.Length; i++)
        {
            // Each floor must carry a BoxCollider; GetComponent returns null otherwise, and
            // reading its bounds would throw.
            var box = arr_Child[i].GetComponent<BoxCollider>();

            // Collider bounds are given in world space, so the result already includes this
            // region's position.
            float minX = box.bounds.min.x;
            float minY = box.bounds.min.y;
            float maxX = box.bounds.max.x;
            float maxY = box.bounds.max.y;




            // Comparisons are inclusive, so equal values simply rewrite the same number.
            if (x_Min >= minX)
            {
                x_Min = minX;
            }
            if (x_Max <= maxX)
            {
                x_Max = maxX;
            }
            if (y_Min >= minY)
            {
                y_Min = minY;
            }
            if (y_Max <= maxY)
            {
                y_Max = maxY;
            }
        }

        // Example: floors spanning x from -5 to 5 and y from -0.5 to 18.5 give width 10, high 19
        // and pivot (-5, -0.5).
        // The pivot is the bottom-left corner in world space, not the transform position.
        // Func_是否相交 measures width and high from this corner.
        pivot = new Vector2(x_Min, y_Min);

        width = x_Max - x_Min;

        high = y_Max - y_Min;

    }



    /// <summary>
    /// Instantiates the shared prop prefab under this region, places it with SetParentPos and
    /// builds the left or right sphere on it. Any other PropType creates nothing and returns null.
    /// </summary>
    public GameProp CreatProp(PropType type, Vector3 pos)
    {
        if (type == PropType.Left_Sphere)
        {
            GameProp prop = GameObject.Instantiate(GameRoot.Instance.gameProp_prefab, transform);

            prop.SetParentPos(transform, pos);

            prop.CreatLeft_Sphere();

            return prop;
        }
        else if (type == PropType.Right_Sphere)
        {
            GameProp prop = GameObject.Instantiate(GameRoot.Instance.gameProp_prefab, transform);

            prop.SetParentPos(transform, pos);

            prop.CreatRight_Sphere();

            return prop;
        }


        return null;
    }
    /// <summary>
    /// Spawns a running man under this region at the given world position, runs Init and then
    /// RandomType, registers him in GameRoot.Instance.manList and marks the floor as occupied. If
    /// the floor already had a man, existGameMan stays true but human now points at this one.
    /// </summary>
    public GameRunningMan CreatRunningMan(Vector3 pos, GameFloor floor)
    {
        GameRunningMan man = GameObject.Instantiate(GameRoot.Instance.runningMan_prefab, transform);

        man.transform.position = pos;

        man.Init();

        man.RandomType();

        GameRoot.Instance.manList.Add(man);

        floor.existGameMan = true;

        floor.human = man;


        return man;
    }
    /// <summary>
    /// Same as CreatRunningMan, except that Close is called on the man in place of RandomType.
    /// </summary>
    public GameRunningMan CreatRunningMan_Close(Vector3 pos, GameFloor floor)
    {
        GameRunningMan man = GameObject.Instantiate(GameRoot.Instance.runningMan_prefab, transform);

        man.transform.position = pos;

        man.Init();

        man.Close();

        GameRoot.Instance.manList.Add(man);

        floor.existGameMan = true;

        floor.human = man;


        return man;
    }
}
