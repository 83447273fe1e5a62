/*
 * Sends a NavMeshAgent to a target once, then draws navigation debug lines around it every frame.
 * Update recomputes a path to the target every second into meshPath and draws it. It also casts a
 * NavMesh ray to show whether the straight line is blocked, and marks a random navigable point
 * near the agent. meshPath is only drawn here; the agent keeps the destination given in Start.
 * OnDrawGizmos mirrors the agent's own path into a LineRenderer.
 */
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))]
public class CycleAI : MonoBehaviour {
 
    NavMeshAgent _NavMeshAgent;
    public GameObject _Target;
    NavMeshPath meshPath;
    NavMeshObstacle _navObs;
    //triger find path every second
    float searchTime = 0f;


    float range;


    bool isBlock;
    NavMeshHit hit;
    void Start () {
        _NavMeshAgent = GetComponent<NavMeshAgent>();
        _navObs = GetComponent<NavMeshObstacle>();
        _navObs.enabled = false;
        _NavMeshAgent.SetDestination(_Target.transform.position);
        searchTime = 0f; //Set timer to 0
        meshPath = new NavMeshPath(); //initialize NavMeshPath
    }

    void Update()
    {


        //Search new path
        searchTime += Time.deltaTime; //add time every Update
        //1 is seconds here
        if (searchTime > 1f)
        {
            // Subtracting rather than zeroing keeps the overshoot, so the recalculation stays on a
            // one-second rhythm. Until the first recalculation meshPath has no corners, and the
            // drawing loop below runs zero times.
            searchTime -= 1f;
            NavMesh.CalculatePath(transform.position, _Target.transform.position, NavMesh.AllAreas, meshPath);
        }

        for (int i = 0; i < meshPath.corners.Length - 1; i++)
            Debug.DrawLine(meshPath.corners[i], meshPath.corners[i + 1], Color.red);


         // True when the NavMesh ray stops before reaching the target; hit then holds the stopping
         // point, marked by the red ray.
         isBlock = NavMesh.Raycast(transform.position, _Target.transform.position, out hit, NavMesh.AllAreas);
        Debug.DrawLine(transform.position, _Target.transform.position, isBlock ? Color.red : Color.green);
        if (isBlock)
            Debug.DrawRay(hit.position, Vector3.up, Color.red);


        Vector3 point;
        if (getRandomPoint(transform.position, range, out point))
        {
            Debug.DrawRay(point, Vector3.up, Color.blue, 1f);// just for visualize
        }
       
    }

    #region meeting Algorthim

    bool getRandomPoint(Vector3 center, float range, out Vector3 result)
    {
        // Tries up to 30 random points in a sphere of the given radius and snaps the first one
        // that has NavMesh within 1 unit; if none does, it returns false with a zero result.
        for (int i = 0; i < 30; i++)
        {
            Vector3 randomPoint = center + Random.insideUnitSphere * range;
            NavMeshHit hit = new NavMeshHit();
            if (NavMesh.SamplePosition(randomPoint, out hit, 1f, NavMesh.AllAreas))

            {
                result = hit.position;
                return true;
            }
        }
           
        result = Vector3.zero;
        return false;
    }

    #endregion Meeting Algorthim

    void OnDrawGizmos()
    {
        NavMeshAgent navMeshAgent = GetComponent<NavMeshAgent>();

        if (navMeshAgent == null || navMeshAgent.path == null)
            return;

        // The LineRenderer is added and styled on the first draw and reused after that; its vertex
        // count follows the path's corner count on each call.
        LineRenderer line = this.GetComponent<LineRenderer>();
        if (line == null)
        {
            line = this.gameObject.AddComponent<LineRenderer>();
            line.material = new Material(Shader.Find("Sprites/Default")) { color = Color.yellow };
            line.SetWidth(0.5f, 0.5f);
            line.SetColors(Color.yellow, Color.yellow);
        }

        var path = navMeshAgent.path;

        line.SetVertexCount(path.corners.Length);

        for (int i = 0; i < path.corners.Length; i++)
        {
            line.SetPosition(i, path.corners[i]);
        }
    }
}
