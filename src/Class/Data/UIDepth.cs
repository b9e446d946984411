/*
 * Applies one draw order at start: in UI mode it ensures a Canvas exists and makes it override
 * sorting with order; otherwise it writes order to every Renderer under this object.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;

    // Use this for initialization
    void Start()
    {
        if (isUI)
        {
            Canvas c = GetComponent<Canvas>();
            if (c == null)
            {
                c = gameObject.AddComponent<Canvas>();
            }
            c.overrideSorting = true;
            c.sortingOrder = order;
        }
        else
        {
            Renderer[] renders = GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renders)
            {
                r.sortingOrder = order;
            }
        }
    }
}
