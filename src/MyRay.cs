/*
 * Value type holding an origin, direction and length for a ray.
 */
using UnityEngine;

public struct MyRay
{
    public Vector3 pos;
    public Vector3 dir;
    public float length;
    public MyRay(Vector3 _pos,Vector3 _dir,float _length)
    {
        pos = _pos;
        dir = _dir;
        length = _length;
    }
}
