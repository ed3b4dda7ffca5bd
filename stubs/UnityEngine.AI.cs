// Stand-in for Unity's navigation (UnityEngine.AI): an agent walks straight to its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 target;
        public float speed = 3.5f;

        public Vector3 destination
        {
            get { return hasDestination ? target : transform.position; }
            set { target = value; hasDestination = true; }
        }

        void Update()
        {
            if (hasDestination)
            {
                // Straight at full speed, unlike Unity's agent, which paths and accelerates.
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            }
        }
    }
}
