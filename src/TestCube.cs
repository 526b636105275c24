using UnityEngine;

/// <summary>
/// Marker cube of GameRoot.testCube_prefab, for showing predicted landing points.
/// </summary>
public class TestCube : MonoBehaviour
{
}
