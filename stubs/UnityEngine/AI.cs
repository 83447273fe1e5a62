// Stand-in for the Unity engine's navigation (UnityEngine.AI), kept plain: the whole world is one
// flat walkable mesh, so a path is the straight line and nothing blocks it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            return true;
        }

        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = targetPosition };
            return false;
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }

    /// <summary>
    /// While enabled on an active object, the engine moves the agent straight to its destination at
    /// speed units a second.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public NavMeshPath path = new NavMeshPath();
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            path.corners = new[] { transform.position, target };
            return true;
        }

        internal static void Step(float dt)
        {
            foreach (NavMeshAgent agent in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<NavMeshAgent>()).ToList())
            {
                if (agent.enabled && agent.hasPath)
                {
                    agent.transform.position = Vector3.MoveTowards(agent.transform.position, agent.destination, agent.speed * dt);
                }
            }
        }
    }

    public class NavMeshObstacle : Behaviour
    {
    }
}
