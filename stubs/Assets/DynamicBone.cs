// Stand-in for the DynamicBone script (outside asset): the bone chain's settings, no simulation.
using UnityEngine;

public class DynamicBone : MonoBehaviour
{
    public Transform m_Root;
    public string RootBone;
    public float m_UpdateRate = 60;
}
