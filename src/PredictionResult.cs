/*
 * Holds a predicted final position and direction, and whether the prediction succeeded.
 */
using UnityEngine;

public class PredictionResult
{
    public Vector3 finallyPos;
    public Vector3 finallyDir;
    public bool success;
}
