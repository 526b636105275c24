/*
 * Builds a level-dependent graph of DataRegion pieces. Init seeds Unity's Random with the current
 * level, then CreatMainLine lays a chain from a BOTTOM piece up to a TOP piece, and with a
 * level-scaled chance AddBranchLine is tried once per level. Each new piece type is drawn from
 * choseList, which UpdateChoseList, ChoseLeft and ChoseRight refill using repeated entries as
 * weights. GetSetUpPosition then places the piece above the last cell of the piece before it.
 * Every piece lives in list, where lineNumber marks its line (0 for the main line) and nodeList
 * holds its successors.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DataMap
{
    /// <summary>
    /// Every region of the main line and of each committed branch, in creation order; the main line
    /// is always at the front because CreatMainLine rebuilds the list before any branch is
    /// appended.
    /// </summary>
    public List<DataRegion> list;
    /// <summary>
    /// Scratch list of candidate types, cleared and refilled before each draw; duplicates raise a
    /// type's chance, since the draw picks a uniform index.
    /// </summary>
    public List<DataRegionSizeType> choseList;
    /// <summary>
    /// Number of lines built so far: 1 after CreatMainLine, plus one per branch that survives
    /// AddBranchLine.
    /// </summary>
    public int lineCount;
    /// <summary>
    /// Main-line piece count computed in CreatMainLine, including the BOTTOM and TOP pieces.
    /// </summary>
    public int line0End;
    public ChoseType choseType;
    /// <summary>
    /// Seeding with the level before any draw makes every later Random call in CreatMainLine and
    /// AddBranchLine follow the same sequence for a given level.
    /// </summary>
    public void Init()
    {

        Random.InitState(GamePref.sInstance.CurrentLevel);
        CreatMainLine();
        // Branch chance grows by 1/60 per level from 0.3; level 12 gives 0.3 + 0.2 = 0.5, and from
        // level 30 on it is held at 0.8.
        float power = 0.3f + GamePref.sInstance.CurrentLevel * (1f / 60f);

        if (power>=0.8f)
        {
            power = 0.8f;
        }
        // One draw decides for the whole level: either no branches are tried, or AddBranchLine is
        // called CurrentLevel times, and any single try may still be abandoned.
        var value = Random.value;
        if (value< power)
        {
            int count = GamePref.sInstance.CurrentLevel;
            for (int i = 0; i < count; i++)
            {
                AddBranchLine();
            }
        }

    }

    /// <summary>
    /// Rebuilds list and choseList from scratch, so it discards any earlier layout and must run
    /// before AddBranchLine.
    /// </summary>
    public void CreatMainLine()
    {
        int level = GamePref.sInstance.CurrentLevel;
        #region 主路长度求解
        // Levels above 100 use the length for 100: (int)(100 * 0.5 + 0.5) = 50, so 2 + 50 - 1 - 10
        // = 41 pieces.
        if (level >= 100)
        {
            level = 100;
        }
        int length;
        // Length is level/2 rounded half up, plus 1, minus a band offset. Level 5: (int)3.0 = 3,
        // so 4 pieces. Level 10: 6. Level 11: 6 - 5 = 2. Level 31: 17 - 8 = 9. Level 41: 21 - 10 =
        // 12.
        if (level <= 10)
        {
            length = 2 + (int)(level * 0.5f + 0.5f) - 1 ;
        }
        else if (level <= 20)
        {
            length = 2 + (int)(level * 0.5f + 0.5f) - 1 - 5;
        }
        else if (level <= 30)
        {
            length = 2 + (int)(level * 0.5f + 0.5f) - 1 - 5;
        }
        else if (level <= 40)
        {
            length =2+ (int)(level * 0.5f + 0.5f) - 1 - 8;
        }
        else if (level <= 50)
        {
            length = 2 + (int)(level * 0.5f + 0.5f) - 1 -10;
        }
        else
        {
            length = 2 + (int)(level * 0.5f + 0.5f) - 1  - 10;
        }
        #endregion
        line0End = length;
        list = new List<DataRegion>();
        choseList = new List<DataRegionSizeType>();

        // The chain starts with a BOTTOM piece at the origin, numbered 1; its type has no case in
        // GetSetUpPosition, so it is only ever placed here.
        DataRegionSizeType type = DataRegionSizeType.BOTTOM;
        DataRegion region = new DataRegion(type, Vector3.zero);
        int number = 1;
        region.SetNumber(number);
        length -= 1;
        list.Add(region);

        // Each pass adds one piece, so the chain ends with exactly length pieces numbered 1 to
        // length; with length 1 only the BOTTOM piece exists.
        while (length > 0)
        {
            // The final piece is forced to TOP, so any chain of two or more pieces ends with TOP.
            if (length == 1)
            {
                choseList.Clear();
                choseList.Add(DataRegionSizeType.TOP);
            }
            else
            {
                // The candidates depend on the previous piece's dirtype, so a turning piece is
                // followed only by one of six straight types.
                UpdateChoseList(region);
            }
            // Random.Range with ints excludes the upper bound, so any index of choseList can be
            // drawn.
            type = choseList[Random.Range(0, choseList.Count)];

            Vector3 setUpPos = GetSetUpPosition(type,region);
            region = new DataRegion(type, setUpPos);
            number++;
            region.SetNumber(number);
            list.Add(region);


            length -= 1;
            if (length==0)
            {
                break;
            }
        }
        // Zero marks the main line; CountLineNumberZero relies on this to measure the main line's
        // length later.
        for (int i = 0; i < list.Count; i++)
        {
            list[i].lineNumber = 0;
        }
        // Main-line links go straight into nodeList, one successor per piece, with the last piece
        // left without one. AddBranchLine looks for exactly this single-successor shape.
        for (int i = 0; i < list.Count-1; i++)
        {
            list[i].nodeList.Add(list[i+1]);
        }
        lineCount = 1;
    }
    /// <summary>
    /// Finds the first region whose only successor turns left or right, then grows a branch from
    /// that region in the opposite direction. The branch runs up to the main line's highest number
    /// and ends in TOP. If any new piece intersects a region already in list, the method returns
    /// and nothing is committed.
    /// </summary>
    public void AddBranchLine()
    {
        DataRegion entryNode = null;
        DataRegion startNode=null;
        // The branch sprouts from startNode, placed beside entryNode, so both leave the same
        // region.
        for (int i = 0; i < list.Count; i++)
        {
            var region = list[i];
            if (region.nodeList.Count==1)
            {
                var nextNode = region.nodeList[0];
                if (nextNode.dirtype!=DIR.MID)
                {
                    entryNode = nextNode;
                    startNode = region;
                    break;
                }
            }
        }
        // With no turning successor, for example when every main-line piece is straight, no branch
        // is made.
        if (entryNode==null)
        {
            return;
        }

        // A left-going entry makes the branch turn right, and the RIGHT case below mirrors this
        // with ChoseLeft.
        if (entryNode.dirtype== DIR.LEFT)
        {
            List<DataRegion> tempList = new List<DataRegion>();
            //分支路长度
            int branchLength = CountLineNumberZero();

            // The first branch type is chosen by entryNode's hvtype, not its dirtype, and leaves
            // choseList holding only right-going types.
            ChoseRight(entryNode);

            DataRegionSizeType type = choseList[Random.Range(0, choseList.Count)];

            // Placed from startNode, the piece sits in the same slot as entryNode but offset the
            // other way.
            Vector3 setUpPos = GetSetUpPosition(type, startNode);

            DataRegion lastNode = new DataRegion(type, setUpPos);
            // The branch reuses entryNode's number, so both pieces share a number and the branch
            // counts upward in step with the main line.
            int number = entryNode.number;

            lastNode.SetNumber(number);

            // The branch ends at the main line's top number. With 6 main pieces and entryNode
            // number 3, branchLength becomes 3, so the branch holds pieces 3, 4, 5 and 6, with 6
            // being TOP.
            branchLength -= number;
            tempList.Add(lastNode);
            // Only regions already committed to list are tested, and returning here drops tempList
            // before anything is linked or counted.
            for (int i = 0; i < list.Count; i++)
            {
                if (lastNode.IsIntersect(list[i]))
                {
                    return;
                }
            }
            // Same growth rule as the main line: weighted picks from the previous piece, with TOP
            // forced when one piece is left.
            while (branchLength > 0)
            {
                if (branchLength == 1)
                {
                    choseList.Clear();
                    choseList.Add(DataRegionSizeType.TOP);
                }
                else
                {
                    UpdateChoseList(lastNode);
                }

                type = choseList[Random.Range(0, choseList.Count)];
                setUpPos = GetSetUpPosition(type, lastNode);

                lastNode = new DataRegion(type, setUpPos);
                number++;
                lastNode.SetNumber(number);

                branchLength -= 1;
                tempList.Add(lastNode); 
                for (int i = 0; i < list.Count; i++)
                {
                    if (lastNode.IsIntersect(list[i]))
                    {
                        return;
                    }
                }
                if (branchLength == 0)
                {
                    break;
                }
            }

            // The chain is linked only after every piece has passed the intersection test, so an
            // abandoned branch leaves no links behind.
            for (int i = 0; i < tempList.Count - 1; i++)
            {
                tempList[i].AddNode(tempList[i + 1]);
            }

            // Every branch piece gets the new line index, which keeps it out of
            // CountLineNumberZero on later tries.
            lineCount++;
            for (int i = 0; i < tempList.Count; i++)
            {
                tempList[i].lineNumber = lineCount;
            }
            list.AddRange(tempList);

            // Attaching to startNode comes last, which keeps the graph free of a partly built
            // branch.
            startNode.AddNode(tempList[0]);
        }
        else if(entryNode.dirtype==DIR.RIGHT)
        {
            // Mirror of the LEFT case: a right-going entry grows a branch that turns left.
            List<DataRegion> tempList = new List<DataRegion>();
            //分支路长度
            int branchLength = CountLineNumberZero();

            ChoseLeft(entryNode);

            DataRegionSizeType type = choseList[Random.Range(0, choseList.Count)];

            Vector3 setUpPos = GetSetUpPosition(type, startNode);

            DataRegion lastNode = new DataRegion(type, setUpPos);
            int number = entryNode.number;

            lastNode.SetNumber(number);

            branchLength -= number;
            tempList.Add(lastNode);
            for (int i = 0; i < list.Count; i++)
            {
                if (lastNode.IsIntersect(list[i]))
                {
                    return;
                }
            }
            while (branchLength > 0)
            {
                if (branchLength == 1)
                {
                    choseList.Clear();
                    choseList.Add(DataRegionSizeType.TOP);
                }
                else
                {
                    UpdateChoseList(lastNode);
                }

                type = choseList[Random.Range(0, choseList.Count)];
                setUpPos = GetSetUpPosition(type, lastNode);

                lastNode = new DataRegion(type, setUpPos);
                number++;
                lastNode.SetNumber(number);

                branchLength -= 1;
                tempList.Add(lastNode);
                for (int i = 0; i < list.Count; i++)
                {
                    if (lastNode.IsIntersect(list[i]))
                    {
                        return;
                    }
                }
                if (branchLength == 0)
                {
                    break;
                }
            }

            for (int i = 0; i < tempList.Count - 1; i++)
            {
                tempList[i].AddNode(tempList[i + 1]);
            }

            lineCount++;
            for (int i = 0; i < tempList.Count; i++)
            {
                tempList[i].lineNumber = lineCount;
            }
            list.AddRange(tempList);

            startNode.AddNode(tempList[0]);
        }
    }

    /// <summary>
    /// Places a new piece two units above the floor position of the last cell in last.arr. Left and
    /// right types also shift sideways by half a width. last.arr must be non-empty, because
    /// endIndex would otherwise be -1.
    /// </summary>
    public Vector3 GetSetUpPosition(DataRegionSizeType type, DataRegion last)
    {
        Vector3 setUpPos = Vector3.zero;

        int endIndex = last.arr.Length - 1;
        if (type == DataRegionSizeType.V_M_长10_5层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.V_M_长10_4层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.V_M_长10_3层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.H_L_长5_5层)
        {
            // Shifts are half of the stated width: 5 * 0.5 = 2.5 units left here.
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.H_R_长5_5层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.H_R_长3_3层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.H_L_长3_3层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.V_L_长5_5层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.V_R_长5_5层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.TOP)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.V_M_长10_10层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.SIZE2_Left)
        {
            // SIZE2 pieces shift the furthest, 10 * 0.5 = 5 units.
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 10f * 0.5f;
        }
        else if (type == DataRegionSizeType.SIZE2_Right)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 10f * 0.5f;
        }
        else if (type == DataRegionSizeType.SIZE3)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.SIZE4_Left)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.SIZE4_Right)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.SIZE5)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.SIZE6_Left)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.SIZE6_Right)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.SIZE7_Left)
        {
            // SIZE7 pieces shift 8 * 0.5 = 4 units.
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 8f * 0.5f;
        }
        else if (type == DataRegionSizeType.SIZE7_Right)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 8f * 0.5f;

        }
        else if (type == DataRegionSizeType.SIZE8)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.V_M_长10_6层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.V_M_长10_7层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.H_L_1)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.H_R_1)
        {
            // H_R_1 shifts right only 3 * 0.5 = 1.5 units, while H_L_1 shifts left 2.5.
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 3f * 0.5f;
        }
        else if (type == DataRegionSizeType.V_M_长3_6层)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f;
        }
        else if (type == DataRegionSizeType.H_L_6层_1)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.left * 5f * 0.5f;
        }
        else if (type == DataRegionSizeType.H_R_2)
        {
            setUpPos = last.arr[endIndex].posFloor + Vector3.up * 2f + Vector3.right * 5f * 0.5f;
        }
        // Any type without a case here, BOTTOM included, returns Vector3.zero.
        return setUpPos;
    }
    /// <summary>
    /// Refills choseList with left-going types for the first branch piece. For a horizontal node,
    /// H_L_长5_5层 fills 4 of 10 slots, so it is drawn 40% of the time. For a vertical node the two
    /// types are equally likely, and for any other hvtype the list is left empty.
    /// </summary>
    public void ChoseLeft(DataRegion node)
    {

        choseList.Clear();
        if (node.hvtype == HV.HORIZONTAL)
        {

            choseList.Add(DataRegionSizeType.H_L_长5_5层);
            choseList.Add(DataRegionSizeType.H_L_长5_5层);
            choseList.Add(DataRegionSizeType.H_L_长5_5层);
            choseList.Add(DataRegionSizeType.H_L_长5_5层);
            choseList.Add(DataRegionSizeType.H_L_长3_3层);
            choseList.Add(DataRegionSizeType.H_L_长3_3层);
            choseList.Add(DataRegionSizeType.SIZE7_Left);
            choseList.Add(DataRegionSizeType.H_L_1);
            choseList.Add(DataRegionSizeType.H_L_1);
            choseList.Add(DataRegionSizeType.H_L_6层_1);

        }
        else if (node.hvtype == HV.VERTICAL)
        {
            choseList.Add(DataRegionSizeType.SIZE4_Left);
            choseList.Add(DataRegionSizeType.V_L_长5_5层);
        }
    }
    /// <summary>
    /// Right-going counterpart of ChoseLeft. The horizontal set has 9 entries, so H_R_长5_5层 is
    /// drawn 4 times in 9, and H_R_2 takes the place of H_L_6层_1.
    /// </summary>
    public void ChoseRight(DataRegion node)
    {
        choseList.Clear();
        if (node.hvtype == HV.HORIZONTAL)
        {

            choseList.Add(DataRegionSizeType.H_R_长5_5层);
            choseList.Add(DataRegionSizeType.H_R_长5_5层);
            choseList.Add(DataRegionSizeType.H_R_长5_5层);
            choseList.Add(DataRegionSizeType.H_R_长5_5层);
            choseList.Add(DataRegionSizeType.H_R_长3_3层);
            choseList.Add(DataRegionSizeType.H_R_长3_3层);
            choseList.Add(DataRegionSizeType.SIZE7_Right);
            choseList.Add(DataRegionSizeType.H_R_1);
            choseList.Add(DataRegionSizeType.H_R_2);
        }
        else if (node.hvtype == HV.VERTICAL)
        {
            choseList.Add(DataRegionSizeType.SIZE4_Right);
            choseList.Add(DataRegionSizeType.V_R_长5_5层);
        }
    }

    /// <summary>
    /// Counts pieces on the main line, since only CreatMainLine assigns lineNumber 0 and branches
    /// get lineCount, which is at least 2.
    /// </summary>
    public int CountLineNumberZero()
    {
        int count = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].lineNumber == 0)
            {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Fills choseList with the types allowed after region, weighted by repetition. After a MID
    /// piece any type can follow. After a LEFT or RIGHT piece only six straight types can follow,
    /// so turns never come back to back.
    /// </summary>
    public void UpdateChoseList(DataRegion region)
    {

        choseList.Clear();

        if (region.dirtype == DIR.MID)
        {
            // 52 entries in all: V_M_长10_5层 fills 15 of them (about 29%), the other middle types
            // 22, left-going types 8 and right-going types 7.
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_3层);
            choseList.Add(DataRegionSizeType.V_M_长10_3层);
            choseList.Add(DataRegionSizeType.V_M_长10_3层);
            choseList.Add(DataRegionSizeType.V_M_长10_4层);
            choseList.Add(DataRegionSizeType.V_M_长10_4层);
            choseList.Add(DataRegionSizeType.V_M_长10_4层);

            choseList.Add(DataRegionSizeType.V_M_长3_6层);
            choseList.Add(DataRegionSizeType.V_M_长3_6层);

            choseList.Add(DataRegionSizeType.V_M_长10_6层);
            choseList.Add(DataRegionSizeType.V_M_长10_6层);
            choseList.Add(DataRegionSizeType.V_M_长10_6层);
            choseList.Add(DataRegionSizeType.V_M_长10_6层);

            choseList.Add(DataRegionSizeType.V_M_长10_7层);
            choseList.Add(DataRegionSizeType.V_M_长10_7层);
            choseList.Add(DataRegionSizeType.V_M_长10_7层);

            choseList.Add(DataRegionSizeType.V_M_长10_10层);
            choseList.Add(DataRegionSizeType.V_M_长10_10层);



            choseList.Add(DataRegionSizeType.SIZE3);
            choseList.Add(DataRegionSizeType.SIZE3);
            choseList.Add(DataRegionSizeType.SIZE5);
            choseList.Add(DataRegionSizeType.SIZE5);
            choseList.Add(DataRegionSizeType.SIZE5);
            choseList.Add(DataRegionSizeType.SIZE8);
            choseList.Add(DataRegionSizeType.SIZE4_Left);
            choseList.Add(DataRegionSizeType.SIZE7_Left);
            choseList.Add(DataRegionSizeType.H_L_1);
            choseList.Add(DataRegionSizeType.H_L_6层_1);
            choseList.Add(DataRegionSizeType.H_L_长3_3层);
            choseList.Add(DataRegionSizeType.H_L_长5_5层);
            choseList.Add(DataRegionSizeType.V_L_长5_5层);


            choseList.Add(DataRegionSizeType.H_R_1);
            choseList.Add(DataRegionSizeType.H_R_2);
            choseList.Add(DataRegionSizeType.H_R_长3_3层);
            choseList.Add(DataRegionSizeType.H_R_长5_5层);
            choseList.Add(DataRegionSizeType.SIZE7_Right);


            choseList.Add(DataRegionSizeType.SIZE4_Right);
            choseList.Add(DataRegionSizeType.V_R_长5_5层);
        }
        else if (region.dirtype == DIR.LEFT)
        {
            // Six straight types, each drawn 1 time in 6.
            choseList.Add(DataRegionSizeType.V_M_长10_3层);
            choseList.Add(DataRegionSizeType.V_M_长10_4层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_6层);
            choseList.Add(DataRegionSizeType.V_M_长10_7层);
            choseList.Add(DataRegionSizeType.SIZE5);
        }
        else
        {

            // Same six types as the LEFT case in reverse order, used for RIGHT and any other
            // dirtype. The odds are the same, but with a fixed seed the same draw maps to a
            // different type.
            choseList.Add(DataRegionSizeType.SIZE5);
            choseList.Add(DataRegionSizeType.V_M_长10_7层);
            choseList.Add(DataRegionSizeType.V_M_长10_6层);
            choseList.Add(DataRegionSizeType.V_M_长10_5层);
            choseList.Add(DataRegionSizeType.V_M_长10_4层);
            choseList.Add(DataRegionSizeType.V_M_长10_3层);
        }
    }
}
