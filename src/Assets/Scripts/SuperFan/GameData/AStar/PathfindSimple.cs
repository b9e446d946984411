/*
 * Keeps a RichAI agent's destination on Target's current position every frame and reports arrival;
 * a null Target leaves the agent's destination as it was.
 */
using Pathfinding;
using UnityEngine;

/// <summary>
/// 让物体沿A*寻路走向Target
/// </summary>
public class PathfindSimple : MonoBehaviour
{
    /// <summary>
    /// 目标点，null时不走
    /// </summary>
    public Transform Target;
    private RichAI ai;

    /// <summary>
    /// Looks up the RichAI component on first use and reuses it after that.
    /// </summary>
    public RichAI Ai
    {
        get
        {
            if (ai == null)
            {
                ai = GetComponent<RichAI>();
            }
            return ai;
        }
    }

    /// <summary>
    /// 向目标出发
    /// </summary>
    public void StartMove()
    {
        if (Target != null)
        {
            Ai.destination = Target.position;
        }
    }

    void Update()
    {
        //目标移动时跟着改终点
        if (Target != null)
        {
            Ai.destination = Target.position;
        }
    }

    /// <summary>
    /// 是否已走到目标
    /// </summary>
    public bool EndPath()
    {
        // False whenever Target is null, whatever the agent's state.
        return Target != null && Ai.reachedEndOfPath;
    }
}
