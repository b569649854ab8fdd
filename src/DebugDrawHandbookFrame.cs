/*
 * Draws a wire box in the editor scene view for each direct child of this object, centred on that
 * child's position, with one shared boxSize for every box.
 */
using UnityEngine;

public class DebugDrawHandbookFrame : MonoBehaviour
{
    public Vector3 boxSize;

    private void OnDrawGizmos()
    {
        int childCount = base.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            DrawBox(base.transform.GetChild(i));
        }
    }

    private void DrawBox(Transform trans)
    {
        Gizmos.DrawWireCube(trans.position, boxSize);
    }
}
