using UnityEngine;

/// <summary>
/// Marks the wreckage left by a wrong pose, so CLevelFull.ShowWalls can find it.
/// </summary>
public class MColWall : MonoBehaviour
{
}
