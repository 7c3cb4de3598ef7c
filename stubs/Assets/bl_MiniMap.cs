// Stand-in for the bl_MiniMap script (UGUI MiniMap asset, outside asset): the minimap root component; nothing is drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
}
