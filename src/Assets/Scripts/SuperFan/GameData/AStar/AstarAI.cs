/*
 * Steers a CharacterController along an A* path toward targetPosition. Update asks the Seeker for
 * a fresh path every repathRate seconds while no search is running. The Seeker returns the result
 * through OnPathComplete, which swaps it into path and resets currentWaypoint. Each frame Update
 * skips every waypoint already within nextWaypointDistance, then moves toward the first one that
 * is not, slowing down on the final stretch.
 */
using UnityEngine;
using Pathfinding;

public class AstarAI : MonoBehaviour
{
    public float speed = 2;
    public float nextWaypointDistance = 3;
    public Transform targetPosition;
    public float repathRate = 0.5f;

    /// <summary>
    /// Starting at negative infinity makes the first Update request a path at once.
    /// </summary>
    private float lastRepath = float.NegativeInfinity;

    //缓存脚本
    Seeker seeker;
    CharacterController controller;

    //定义路径   
    public Path path;


    //设置当前路点的检测    
    int currentWaypoint = 0;

    public bool reachedEndOfPath;

    public void Start()
    {
        //初始化脚本
        seeker = GetComponent<Seeker>();
        controller = GetComponent<CharacterController>();

    }

    public void OnPathComplete(Path p)
    {
        Debug.Log("A path was calculated. Did it fail with an error? " + p.error);

        // Claiming before the error check means each claim is matched by one Release, whichever
        // branch runs; a replaced path is released here too.
        p.Claim(this);
        if (!p.error)
        {
            if (path != null) path.Release(this);
            path = p;
            //将当前路点设置初始化
            currentWaypoint = 0;
        }
        else
        {
            p.Release(this);
        }
    }


    public void Update()
    {
        if (Time.time > lastRepath + repathRate && seeker.IsDone())
        {
            lastRepath = Time.time;
            seeker.StartPath(transform.position, targetPosition.position, OnPathComplete);
        }

        //如果路径为null直接返回    
        if (path == null)
            return;

        reachedEndOfPath = false;
        //计算当前位置到下一个要移动位置的距离  
        float distanceToWaypoint;
        // This loop can advance several waypoints in one frame. It stops at the last waypoint and
        // sets the end flag.
        while (true)
        {
            distanceToWaypoint = Vector3.Distance(transform.position, path.vectorPath[currentWaypoint]);

            if (distanceToWaypoint < nextWaypointDistance)
            {
                if (currentWaypoint + 1 < path.vectorPath.Count)
                {
                    currentWaypoint++;
                }
                else
                {
                    // 表示追击到目标位置
                    reachedEndOfPath = true;
                    break;
                }
            }
            else
            {
                break;
            }
        }
        //接近终点时减速
        float slowdownDistance = nextWaypointDistance;
        // This only applies on the last waypoint, where speed is scaled by the square root of the
        // remaining fraction: 0.75 left of 3 gives sqrt(0.25) = 0.5, which is half speed.
        float speedFactor = reachedEndOfPath ? Mathf.Sqrt(distanceToWaypoint / slowdownDistance) : 1f;

        //获取单位向量到下一个目标点  
        Vector3 dir = (path.vectorPath[currentWaypoint] - transform.position).normalized;
        Vector3 velocity = dir * speed * speedFactor;

        // SimpleMove takes a per-second velocity and applies gravity itself.
        controller.SimpleMove(velocity);
    }
}
