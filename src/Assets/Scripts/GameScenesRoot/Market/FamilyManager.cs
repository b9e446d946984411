/*
 * Feeds cars into the parking lot. An InvokeRepeating timer adds cars to a road queue of at most
 * five. UpdateQueue moves queued cars into free slots of parkingLots, whose index is the slot
 * number minus one. Leave frees a slot and refills it from the queue, and FixRemainShow recounts
 * the free slots into ParkingData and the floating text. The class also owns the spawn pool that
 * BusManager uses, loads the customer models for Man, and holds back the tutorial's first car and
 * first customer until Teach lets them go.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 车队：按广告等级的频率开来一家家的车，停进车位，没车位时在路上排队；
/// 物体池（车、卡车、VIP车、顾客、特效）；停车场剩余车位；教学里的第一辆车和第一位顾客
/// 场景中的位置点都是本物体下的子物体：CarStartPos、CarEndPos、ParkingSpace/停车场等级(最多9)/车位号、RemainNum（剩余车位显示）
/// </summary>
public class FamilyManager : MonoBehaviour
{
    public static FamilyManager instance;
    /// <summary>
    /// 路上最多排队的车
    /// </summary>
    private const int QUEUE_MAX = 5;
    /// <summary>
    /// 顾客模型数
    /// </summary>
    private const int MODEL_NUM = 4;
    private SpawnPool spawnPool;
    private TextMesh remainNum;
    /// <summary>
    /// 车位（下标=车位号-1）上的车，null为空
    /// </summary>
    private List<Family> parkingLots = new List<Family>();
    /// <summary>
    /// 在路上等车位的车
    /// </summary>
    private List<Family> queue = new List<Family>();
    private Family firstFamily;
    private Customer firstCustomer;
    private bool firstCustomerGo = true;

    public static FamilyManager Instance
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

    public SpawnPool SpawnPool
    {
        get
        {
            return spawnPool;
        }

        set
        {
            spawnPool = value;
        }
    }

    /// <summary>
    /// 停车场上方的剩余车位数
    /// </summary>
    public TextMesh RemainNum
    {
        get
        {
            return remainNum;
        }

        set
        {
            remainNum = value;
        }
    }

    /// <summary>
    /// 教学里的第一辆车
    /// </summary>
    public Transform FirstCar
    {
        get
        {
            return firstFamily != null ? firstFamily.Car : null;
        }
    }

    void Awake()
    {
        Instance = this;
        // The pool is added in Awake so it exists before Start here spawns the first car.
        SpawnPool = gameObject.AddComponent<SpawnPool>();
        RemainNum = transform.Find("RemainNum").GetComponent<TextMesh>();
        // Fills the shared Man.model_type array with customer_0 to customer_3. Resources.Load
        // returns null for a missing prefab, so a gap shows up later, not here.
        Man.model_type = new GameObject[MODEL_NUM];
        for (int i = 0; i < MODEL_NUM; i++)
        {
            Man.model_type[i] = Resources.Load<GameObject>("Prefabs/manmode/customer_" + i);
        }
    }

    void Start()
    {
        UpdateParkingNum();
        FixRemainShow();
        // Past tutorial step 6, cars start arriving on the timer at once. Otherwise only the
        // tutorial car is made: it drives off from step 2 onward, and its customer walks on only
        // past step 2.
        if (Teach.Instance.CurTeachStatus > 6)
        {
            CreatorFamily();
        }
        else
        {
            //教学：第一辆车在路口等着，第一位顾客下车后等教学对话
            firstFamily = CreatorCar();
            firstCustomerGo = Teach.Instance.CurTeachStatus > 2;
            if (Teach.Instance.CurTeachStatus >= 2)
            {
                FirstCarGo();
            }
        }
    }

    /// <summary>
    /// 按广告等级的频率（每分钟LaneNum辆）开始来车
    /// </summary>
    public void CreatorFamily()
    {
        CancelInvoke("AddFamily");
        // The interval is 60 divided by LaneNum, so LaneNum 3 means a car every 20 seconds after a
        // one-second delay. Cancelling first keeps a repeated call from running two timers at
        // double the rate.
        InvokeRepeating("AddFamily", 1f, 60f / ParkingData.parkingData.LaneNum());
    }

    void AddFamily()
    {
        // With five cars already waiting, this tick adds nothing.
        if (queue.Count >= QUEUE_MAX)
        {
            return;
        }
        queue.Add(CreatorCar());
        UpdateQueue();
    }

    Family CreatorCar()
    {
        Family family = new GameObject("Family").AddComponent<Family>();
        family.transform.parent = transform;
        family.Car = SpawnPool.Spawn("Car");
        family.Car.parent = family.transform;
        family.Car.position = transform.Find("CarStartPos").position;
        return family;
    }

    /// <summary>
    /// 创建一位顾客，放在parent下的pos处
    /// </summary>
    public Customer CreatorCustomer(Transform parent, Vector3 pos)
    {
        Customer customer = SpawnPool.Spawn("Customer").GetComponent<Customer>();
        customer.transform.parent = parent;
        customer.transform.position = pos;
        customer.NextPoint = SpawnPool.Spawn("Target");
        customer.NextPoint.parent = parent;
        customer.InitShopOrder();
        return customer;
    }

    /// <summary>
    /// 车位的位置
    /// </summary>
    public Transform ParkingSpace(int lot)
    {
        // Slot points are looked up under the current grade capped at 9, so grade 11, slot 4 finds
        // ParkingSpace/9/4. A missing path gives null.
        return transform.Find("ParkingSpace/" + Mathf.Min(ParkingData.parkingData.currentGrade, 9) + "/" + lot);
    }

    /// <summary>
    /// 排队的车开进空车位
    /// </summary>
    public void UpdateQueue()
    {
        // Cars fill the lowest free slots in queue order until the queue empties. With slots [A,
        // null, null] and two cars queued, the first goes to slot 2 and the second to slot 3.
        for (int i = 0; i < parkingLots.Count && queue.Count > 0; i++)
        {
            if (parkingLots[i] == null)
            {
                parkingLots[i] = queue[0];
                queue.RemoveAt(0);
                parkingLots[i].GoParking(i + 1);
            }
        }
        FixRemainShow();
    }

    /// <summary>
    /// 车开走，空出车位
    /// </summary>
    public void Leave(Family family)
    {
        // ParkingLot is 1-based, matching the i + 1 given to GoParking, so slot 1 is index 0.
        parkingLots[family.ParkingLot - 1] = null;
        UpdateQueue();
    }

    /// <summary>
    /// 停车场升级后增加车位（含立体停车场）
    /// </summary>
    public void UpdateParkingNum()
    {
        int num = ParkingData.parkingData.ShowSpaceNum();
        // This only appends empty slots, so parked cars keep their indices when the count grows. A
        // smaller count leaves the list as it is.
        while (parkingLots.Count < num)
        {
            parkingLots.Add(null);
        }
    }

    /// <summary>
    /// 停车场升级后车位换了位置：停着的车挪过去，家人回车时走向新位置
    /// </summary>
    public void updateParking()
    {
        for (int i = 0; i < parkingLots.Count; i++)
        {
            Family family = parkingLots[i];
            // Cars not yet parked are skipped. For parked cars, each active family member is told
            // the car's new position.
            if (family != null && family.IsParked)
            {
                family.Car.position = ParkingSpace(i + 1).position;
                for (int j = 0; j < family.Customers.Count; j++)
                {
                    if (family.Customers[j].gameObject.activeSelf)
                    {
                        family.Customers[j].UpdateParking(family.Car.position);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 重算剩余车位：remainNum 没被占的车位，remainNumShow 没停着车的车位（显示）
    /// </summary>
    public void FixRemainShow()
    {
        // The two counts differ by cars that own a slot but have not parked yet: three empty slots
        // plus one car still driving in give remain 3 and remainShow 4.
        int remain = 0;
        int remainShow = 0;
        for (int i = 0; i < parkingLots.Count; i++)
        {
            if (parkingLots[i] == null)
            {
                remain++;
            }
            if (parkingLots[i] == null || !parkingLots[i].IsParked)
            {
                remainShow++;
            }
        }
        ParkingData.parkingData.remainNum = remain;
        ParkingData.parkingData.remainNumShow = remainShow;
        RemainNum.text = remainShow.ToString();
    }

    /// <summary>
    /// 教学：第一辆车出发
    /// </summary>
    public void FirstCarGo()
    {
        // The tutorial car goes to the front of the queue, so it takes the first free slot ahead
        // of any timed car.
        queue.Insert(0, firstFamily);
        UpdateQueue();
    }

    /// <summary>
    /// 教学：第一辆车走或停
    /// </summary>
    public void ControlFirstCar(bool go)
    {
        firstFamily.IsPause = !go;
    }

    /// <summary>
    /// 教学：第一位顾客走或等
    /// </summary>
    public void ControlFirstCustomer(bool go)
    {
        firstCustomerGo = go;
        if (go && firstCustomer != null)
        {
            firstCustomer.Show();
            firstCustomer = null;
        }
    }

    /// <summary>
    /// 教学：第一位顾客下车后等着，弹出教学对话（对话还没弹过时）
    /// </summary>
    public bool HoldFirstCustomer(Family family, Customer customer)
    {
        // Only the tutorial car's customers are held, and only while firstCustomerGo is false. The
        // held customer is kept so that ControlFirstCustomer(true) can Show it later.
        if (family != firstFamily || firstCustomerGo)
        {
            return false;
        }
        firstCustomer = customer;
        // Step 2 is marked only while its status is still 0, so later holds do not set it again.
        if (Teach.Instance.CurTeachStatus == 2 && Teach.Instance.GetStatus(2) == 0)
        {
            Teach.Instance.SetStatus(2, 1);
        }
        return true;
    }

    /// <summary>
    /// 搬到新城市：清掉所有的车
    /// </summary>
    public void AllClear()
    {
        // CancelInvoke stops the car timer. CreatorFamily must be called again for cars to resume.
        CancelInvoke();
        for (int i = 0; i < parkingLots.Count; i++)
        {
            if (parkingLots[i] != null)
            {
                Destroy(parkingLots[i].gameObject);
            }
        }
        for (int i = 0; i < queue.Count; i++)
        {
            Destroy(queue[i].gameObject);
        }
        parkingLots.Clear();
        queue.Clear();
        firstFamily = null;
        firstCustomer = null;
        // After clearing, the slot list is rebuilt to the current ShowSpaceNum with every slot
        // empty, and the count is shown again.
        UpdateParkingNum();
        FixRemainShow();
    }
}
