/*
 * Holds the shared truck state and spawns trucks from the pool on a 40-second timer. LocationIdle
 * starts with slot indices 0 to 3. Each Truck removes an index when it starts and adds it back
 * when it leaves, and AddTruck spawns nothing while no index is free. AllClear restores all four
 * indices and stops every listed truck.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
public class TruckManager : MonoBehaviour
{
    static TruckManager instance;
    public GameObject[] posArray;
    private SpawnPool spawnPool;
    public GameObject startPos;
    public List<GameObject> TruckList = new List<GameObject>();
    private List<int> locationIdle = new List<int>();

    public static TruckManager Instance
    {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }

    public GameObject[] PosArray
    {
        get
        {
            return posArray;
        }

        set
        {
            posArray = value;
        }
    }

    public GameObject StartPos
    {
        get
        {
            return startPos;
        }

        set
        {
            startPos = value;
        }
    }

    public List<int> LocationIdle
    {
        get
        {
            return locationIdle;
        }

        set
        {
            locationIdle = value;
        }
    }

    /// <summary>
    /// Sets the singleton and fills the idle slots 0 to 3. FamilyManager.instance must already
    /// expose its SpawnPool when this runs.
    /// </summary>
    void Awake()
    {
        Instance = this;
        spawnPool = FamilyManager.instance.SpawnPool;
        for (int i = 0; i < 4; i++)
        {
            LocationIdle.Add(i);
        }
    }

    /// <summary>
    /// Refills the slots before halting and hiding every listed truck, then cancels this manager's
    /// repeating AddTruck.
    /// </summary>
    public void AllClear()
    {
        LocationIdle.Clear();
        for (int i = 0; i < 4; i++)
        {
            LocationIdle.Add(i);
        }
        for (int i = 0; i < TruckList.Count; i++)
        {
            TruckList[i].GetComponent<Truck>().CancelInvoke();
            TruckList[i].GetComponent<Truck>().StopAllCoroutines();
            TruckList[i].gameObject.SetActive(false);
        }
        TruckList.Clear();
        StopAllCoroutines();
        CancelInvoke();
    }

    public void AddTruckRepeat()
    {
        // The first AddTruck runs after 1 s and then every 40 s, until AllClear cancels it.
        InvokeRepeating("AddTruck", 1, 40);
    }

    public void AddTruck()
    {
        if (LocationIdle.Count == 0)
        {
            return;
        }
        Transform truck = spawnPool.Spawn("Truck");
        Transform target = spawnPool.Spawn("Target");
        // Each truck gets its own spawned Target transform as NextPoint.
        truck.GetComponent<Truck>().NextPoint = target;
        truck.gameObject.SetActive(true);
        truck.parent = transform;
        truck.position = StartPos.transform.position;
        TruckList.Add(truck.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
