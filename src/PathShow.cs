/*
 * In the editor, draws gizmo lines between consecutive transforms found under this object.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

    public Transform[] AllPaths;
    public Color Cgizmoz;
	void OnDrawGizmos()
    {
        AllPaths = GetComponentsInChildren<Transform>();
        for(int i = 0; i < AllPaths.Length; i++)
        { 
            // Index 0 is this transform itself, so the first line drawn joins indices 1 and 2.
            if(i > 1 && AllPaths[i] != transform)
            {
                int prevIndex = i - 1;
                Gizmos.DrawLine(AllPaths[prevIndex].position, AllPaths[i].position);
            }
        }
    }
}
