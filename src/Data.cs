/*
 * Lays out a floor as a single row of unit-length items centred on the floor position along x; the
 * GameNode direction values and the DALTELIO_Data size constants are kept alongside.
 */
using UnityEngine;

[SerializeField]
public class DataFloor
{
    public DataItem[] arr;
    public Vector3 posFloor;

    public DataFloor() { }
    public void Init(Vector3 position, int length)
    {
        posFloor = position;
        arr = new DataItem[length];
        for (int _i = 0; _i < length; _i++)
        {
            DataItem item = new DataItem(_i, Vector3.zero);
            float _length = item.length;
            // Centres the row on posFloor. For example, with a length of 3 and an item length of
            // 1, the items sit at x offsets of -1, 0 and 1.
            Vector3 pos = new Vector3(-length * 0.5f * _length + _length * 0.5f + _length * _i, 0, 0) + posFloor;
            item.pos = pos;
            arr[_i] = item;
        }
    }
}

[SerializeField]
public struct DataItem
{
    public int index;
    public Vector3 pos;
    public float length;
    public DataItem(int index, Vector3 pos)
    {
        this.index = index;
        this.pos = pos;
        this.length = 1;
    }
}

public class GameNode
{
    public enum NodeDir
    {
        ToRight,
        ToLeft,
        ToLR,
        ToMid,
        End
    }
}

public class DALTELIO_Data
{
    public const float floorDistance = 2;
    public const float row_half_width = 0.5f;
    public const float row_half_high = 0.1f;

    public const float col_half_high = 0.9f;
    public const float col_half_width = 0.1f;
}
