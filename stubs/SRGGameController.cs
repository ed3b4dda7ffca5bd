// Stand-in for the asset-store package SpeederRunGame's runner controller: while enabled it moves
// the object it is on forward (+z) at the shared moveSpeed; tempSpeed keeps the base speed.
using UnityEngine;

namespace SpeederRunGame
{
    public class SRGGameController : MonoBehaviour
    {
        public static float moveSpeed;
        public static float tempSpeed;

        void Update()
        {
            transform.position = transform.position + new Vector3(0, 0, moveSpeed * Time.deltaTime);
        }
    }
}
