/*
 * Swaps one scene object for another, then rescans the A* pathfinding graph so paths match the new
 * layout.
 */
using UnityEngine;
using Pathfinding;

public class Shopdisappear : UnityEngine.MonoBehaviour {
    public AstarPath astarPath;
    public GameObject disappear;
    public GameObject appear;

	void Start ()
    {
		
	}

    public void Disappear()
    {
        
        disappear.SetActive(false);
        appear.SetActive(true);
        AstarPath.active.Scan();
    }
}
