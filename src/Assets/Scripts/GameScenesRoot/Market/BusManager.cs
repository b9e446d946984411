/*
 * Runs busloads of extra customers. SetNum stores a head count, and CreateBus starts a coroutine
 * that drives a pooled bus to the stop for the current parking grade. The coroutine releases
 * customers 0.2 s apart, then drives the bus on to BusEndPos and destroys it. Customers come from
 * a reuse list: an inactive one is reactivated before any new one is created, and each released
 * customer is also added to CustomerList. AllClear stops the bus coroutines and resets every
 * active customer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 额外顾客：一辆大巴开到车站，顾客下车走进超市，买完走回车站离开
/// 场景中的位置点都是本物体下的子物体：BusStartPos、BusEndPos、
/// FromBusStopToMarket/停车场等级(最多9)/1…4（1是车站）、FromMarketToBusStop/停车场等级/2…3
/// </summary>
public class BusManager : MonoBehaviour
{
    private static BusManager instance;
    private int num;
    /// <summary>
    /// 还在超市里的大巴顾客
    /// </summary>
    private List<Customer> customerList = new List<Customer>();
    /// <summary>
    /// 坐过大巴的所有顾客，走了的下次再用
    /// </summary>
    private List<Customer> allCustomers = new List<Customer>();

    public static BusManager Instance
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

    public List<Customer> CustomerList
    {
        get
        {
            return customerList;
        }

        set
        {
            customerList = value;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 这趟大巴的顾客数
    /// </summary>
    public void SetNum(int num)
    {
        this.num = num;
    }

    /// <summary>
    /// 开来一辆大巴
    /// </summary>
    public void CreateBus()
    {
        // num is passed by value when the coroutine starts, so a later SetNum does not change a
        // bus already on the road.
        StartCoroutine(BusGo(num));
    }

    IEnumerator BusGo(int count)
    {
        int curGrade = ParkingData.parkingData.currentGrade;
        // Grades above 9 are clamped, so grade 12 looks up FromBusStopToMarket/9/1.
        if (curGrade >= 9)
        {
            curGrade = 9;
        }
        Transform bus = FamilyManager.Instance.SpawnPool.Spawn("Bus");
        bus.parent = transform;
        bus.position = transform.Find("BusStartPos").position;
        Vector3 stop = transform.Find("FromBusStopToMarket/" + curGrade + "/1").position;
        // MoveTowards lands exactly on the target once the remaining distance is within one step,
        // which lets the != test end the loop. At 10 units per second, a 30-unit road takes about
        // 3 seconds.
        while (bus.position != stop)
        {
            bus.position = Vector3.MoveTowards(bus.position, stop, Time.deltaTime * 10f);
            yield return 0;
        }
        for (int i = 0; i < count; i++)
        {
            Customer customer = GetCustomer(stop);
            CustomerList.Add(customer);
            customer.ShowFromBus();
            // Customers leave 0.2 s apart, so a load of 5 keeps the bus at the stop for about a
            // second before it moves on.
            yield return new WaitForSeconds(0.2f);
        }
        Vector3 end = transform.Find("BusEndPos").position;
        while (bus.position != end)
        {
            bus.position = Vector3.MoveTowards(bus.position, end, Time.deltaTime * 10f);
            yield return 0;
        }
        Destroy(bus.gameObject);
    }

    /// <summary>
    /// 取一位空闲的大巴顾客，没有就新建
    /// </summary>
    Customer GetCustomer(Vector3 pos)
    {
        for (int i = 0; i < allCustomers.Count; i++)
        {
            Customer customer = allCustomers[i];
            // An inactive customer is reused: it and its NextPoint marker are switched on, placed
            // at the stop and given a fresh order through InitShopOrder, the same call
            // CreatorCustomer makes for a new one.
            if (!customer.gameObject.activeSelf)
            {
                customer.gameObject.SetActive(true);
                customer.NextPoint.gameObject.SetActive(true);
                customer.transform.position = pos;
                customer.InitShopOrder();
                return customer;
            }
        }
        // A new customer is spawned only when none is inactive. It joins allCustomers so it can be
        // reused later.
        Customer newCustomer = FamilyManager.Instance.CreatorCustomer(transform, pos);
        allCustomers.Add(newCustomer);
        return newCustomer;
    }

    /// <summary>
    /// 搬到新城市：大巴和顾客都清掉
    /// </summary>
    public void AllClear()
    {
        StopAllCoroutines();
        foreach (Transform child in transform)
        {
            // Buses are found by the name prefix Bus(Clone) among this object's children.
            // Customers are handled separately below.
            if (child.name.StartsWith("Bus(Clone)"))
            {
                Destroy(child.gameObject);
            }
        }
        for (int i = 0; i < allCustomers.Count; i++)
        {
            // Coroutines and pending Invokes on every customer are stopped first, so none resume
            // after the reset. Only the active ones are then reset.
            allCustomers[i].StopAllCoroutines();
            allCustomers[i].CancelInvoke();
            if (allCustomers[i].gameObject.activeSelf)
            {
                allCustomers[i].Reset();
            }
        }
        CustomerList.Clear();
    }
}
