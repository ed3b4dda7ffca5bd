// Stand-ins for Unity's Standard Assets: the Blur image effect (UnityStandardAssets.ImageEffects),
// which renders nothing here and only holds enabled, and the SmoothFollow camera script
// (UnityStandardAssets.Utility), which keeps its camera behind and above its target.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour
    {
    }
}

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10f;
        public float height = 5f;

        void Update()
        {
            if (target)
            {
                transform.position = target.position + new Vector3(0, height, -distance);
            }
        }
    }
}
