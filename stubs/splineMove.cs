// Stand-in for the asset-store package Simple Waypoint System's splineMove (namespace SWS): moves
// its object through its list of points, straight from one to the next, at the speed ChangeSpeed
// set, and stops at the last one.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] points = new Vector3[0];
        public float speed;
        int next;

        public void ChangeSpeed(float value)
        {
            speed = value;
        }

        void Update()
        {
            if (next < points.Length)
            {
                transform.position = Vector3.MoveTowards(transform.position, points[next], speed * Time.deltaTime);
                if (transform.position == points[next])
                {
                    next++;
                }
            }
        }
    }
}
