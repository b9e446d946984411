/*
 * In Awake, creates five children carrying NewObj, spaced 50 units apart vertically, and stores
 * itself in a static field.
 */
using System.Collections.Generic;
using UnityEngine;

public class test2 : UnityEngine.MonoBehaviour
{
    List<GameObject> Buttons = new List<GameObject>();
    public static test2 test;
    public GameObject bu;

    void Awake()
    {
        test = this;
        for (int i = 0; i < 5; i++)
        {
            GameObject newobj = new GameObject();
            newobj.AddComponent<NewObj>();
            newobj.transform.parent = transform;
            Vector3 pos = newobj.transform.position;
            // i from 0 to 4 gives world y values 0, 50, 100, 150 and 200.
            pos.y = i * 50;
            newobj.transform.position = pos;
            newobj.name = "xxx::" + i;
        }
    }
}
