// Stand-in for the MobileBloom script (outside asset): the bloom image effect's switch on the main camera, no rendering.
using UnityEngine;

public class MobileBloom : MonoBehaviour
{
    public void ApplyEffect()
    {
        enabled = true;
    }

    public void RemoveEffect()
    {
        enabled = false;
    }
}
