using UnityEngine;

namespace PostEffect
{
    /// <summary>
    /// Radial blur image effect: PostMat blurs around Center (viewport coordinates) with strength A while enabled.
    /// </summary>
    public class RadialBlur : MonoBehaviour
    {
        public Material PostMat;
        public float A;
        public Vector4 Center = new Vector4(0.5f, 0.5f, 0f, 0f);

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
