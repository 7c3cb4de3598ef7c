/*
 * Draws an editor preview of a Cols-by-Rows grid on the XZ plane, centered on the world origin
 * with cells CellSize wide, plus a red origin marker.
 */
using UnityEngine;

public class SceneEntityIniter : MonoBehaviour
{
    public int SceneId;
    public int Cols;
    public int Rows;
    public float CellSize = 2.0f;

    private void Awake()
    {

	}

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(Vector3.zero, 0.2f);

        Gizmos.color = Color.gray;
        for (int x = 0; x < Cols; x++)
        {
            for (int z = 0; z < Rows; z++)
            {
                // Subtracting (Cols - 1) / 2 centers the grid; with Cols = 3 and CellSize = 2, x =
                // 0, 1, 2 gives -2, 0, 2.
                Gizmos.DrawSphere(new Vector3((x - (Cols - 1) / 2.0f) * CellSize, 0.0f, (z - (Rows - 1) / 2.0f) * CellSize), 0.1f);

                Vector3 pos = new Vector3((x - (Cols - 1) / 2.0f) * CellSize, 0.0f, (z - (Rows - 1) / 2.0f) * CellSize);
                Gizmos.DrawWireCube(pos, new Vector3(CellSize, 0.1f, CellSize));
            }
        }
    }
}
