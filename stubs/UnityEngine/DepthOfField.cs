// A stand-in of the Standard Assets image effect DepthOfField: it holds focalSize and draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class DepthOfField : MonoBehaviour
    {
        public float focalSize = 0.05f;
    }
}
