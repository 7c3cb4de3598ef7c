using UnityEngine;

namespace PostEffect
{
    /// <summary>
    /// Grey-scale image effect on a camera (death view, grey UI); it works while enabled.
    /// </summary>
    public class BlackAndWhite : MonoBehaviour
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
}
