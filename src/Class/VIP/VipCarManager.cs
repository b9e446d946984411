/*
 * Spawns VIP cars from the shared pool one at a time and resets the current one when the parking
 * grade changes. VipCarGo repeats CreateVipCar every 120 s, and it spawns nothing while IsAlive is
 * set. VipCar clears IsAlive when the player answers the call, so the next tick can spawn again.
 * Waypoints are found by name under intoParkingPos_vip, with the grade clamped to 9.
 */
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class VipCarManager : MonoBehaviour
{
    static VipCarManager instance;
    public GameObject TurnACorner;
    public GameObject MoveOutOnTheGroundPos;
    private SpawnPool spawnpool;
    bool isAlive = false;//是否出车
    /// <summary>
    /// Read by VipCar.GetMoney, where 7 selects the diamond effect instead of money.
    /// </summary>
    private int randomTag;
    float relifeTime = 120;
    List<GameObject> vipcarList = new List<GameObject>();

    public static VipCarManager Instance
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

    public bool IsAlive
    {
        get
        {
            return isAlive;
        }

        set
        {
            isAlive = value;
        }
    }

    public List<GameObject> VipcarList
    {
        get
        {
            return vipcarList;
        }

        set
        {
            vipcarList = value;
        }
    }

    public SpawnPool Spawnpool
    {
        get
        {
            return spawnpool;
        }

        set
        {
            spawnpool = value;
        }
    }
    
    public int RandomTag
    {
        get
        {
            return randomTag;
        }

        set
        {
            randomTag = value;
        }
    }

    void Awake()
    {
        Instance = this;
        Spawnpool = FamilyManager.instance.SpawnPool;
    }

    /// <summary>
    /// Halts and hides every tracked car and clears IsAlive, then cancels the repeating
    /// CreateVipCar.
    /// </summary>
    public void AllClear()
    {
        for (int i = 0; i < vipcarList.Count; i++)
        {
            vipcarList[i].GetComponent<VipCar>().CancelInvoke();
            vipcarList[i].GetComponent<VipCar>().StopAllCoroutines();
            vipcarList[i].gameObject.SetActive(false);
        }
        IsAlive = false;
        vipcarList.Clear();
        StopAllCoroutines();
        CancelInvoke();
    }

    public void VipCarGo()
    {
        // When IsOPPO is set nothing is scheduled, so no VIP car appears.
        if (GameData.Instance.IsOPPO)
        {
            return;
        }
        // The first attempt runs immediately and then every relifeTime seconds.
        InvokeRepeating("CreateVipCar", 0, relifeTime);
    }

    void CreateVipCar()
    {
        if (IsAlive)
        {
            return;
        }
        // The show count is raised and saved before the car is spawned.
        GameData.Instance.CurVipcarShowNum++;
        GameData.Instance.WriteCurrentShowTime();
        Transform vipCar = Spawnpool.Spawn("VipCar");
        vipCar.parent = transform;
        int curLv = ParkingData.parkingData.currentGrade;
        if (curLv > 9)
        {
            curLv = 9;
        }
        Vector3 startpos = transform.Find("intoParkingPos_vip/" + curLv + "/pos1").position;

        Transform target = Spawnpool.Spawn("Target");
        vipCar.GetComponent<VipCar>().NextPoint = target;
        vipCar.position = startpos;
        vipCar.rotation = transform.Find("intoParkingPos_vip/" + curLv + "/pos1").rotation;

        // pos1 is both the spawn point and the first path target; VipCar.Update moves on to pos2
        // and beyond as each path ends.
        Vector3 runPos = Instance.transform.Find("intoParkingPos_vip/" + curLv + "/pos1").position;
        vipCar.GetComponent<VipCar>().MoveToNextPoint(runPos);
        IsAlive = true;
        VipcarList.Add(vipCar.gameObject);
    }

    /// <summary>
    /// 升级时调用此方法 重置vip车
    /// </summary>
    public void updateParking()
    {
        if (VipcarList.Count == 0)
        {
            return;
        }
        // Only the most recently added car is reset.
        VipcarList[VipcarList.Count - 1].GetComponent<VipCar>().UpdateParkingEvent();
    }
}
