/*
 * Runs one shopper as a state machine keyed by integer status codes. The shopper arrives either
 * from a parking lot through pedestrian-crossing waypoints or from the bus stop through BusManager
 * waypoints. It then visits shops picked at random from ShopOrder, may queue at a shop's
 * salesperson, queues at a checker if it has money, and finally walks back to its car or away down
 * the street. Update polls PathfindSimple.EndPath every frame; on arrival it either advances
 * Index, the sub-step within the current status, or switches Status. SetStatus always resets Index
 * to 0. All pathing goes through MoveToNextPoint, which moves the single NextPoint transform.
 * Reset deactivates the object and returns it to status 0.
 */
using Pathfinding;
using System;
using System.Collections;
using System.Collections.Generic;
using BigInteger = System.Numerics.BigInteger;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;

public class Customer : Man, IPointerClickHandler
{
    /// <summary>
    /// Status codes stored in Status. Their numeric order matters: Update adds the customer to
    /// MarketManager.CustomerNum only while Status is strictly between STATUS_MOINTOMARKET (0) and
    /// STATUS_LEAVEMARKET (9), that is for codes 1 to 8.
    /// </summary>
    public static int STATUS_MOINTOMARKET = 0;
    public static int STATUS_SHOPINMARKET = 1;
    public static int STATUS_SHOPSETTLEACCOUNTS = 2;
    public static int STATUS_GOTOCHECKER = 3;
    public static int STATUS_GOTOPARKING = 4;
    public static int STATUS_QUEUEING = 5;
    public static int STATUS_REQUEUEING = 6;
    public static int STATUS_CHECKERQUEUEING = 7;
    public static int STATUS_CHECKERACCOUNTS = 8;
    public static int STATUS_LEAVEMARKET = 9;
    public static int STATUS_FROMBUSMOINTOMARKET = 10;
    public static int STATUS_LEAVEMARKETFORWALK = 11;
    public static int STATUS_MOININTOMARKET = 12;
    public static int STATUS_FINDCHECKER = 13;
    public static int STATUS_GOTOQUEUEING = 14;
    /// <summary>
    /// Parking lot number, -1 until assigned. Lots above 48 use crossing base 0 with the second
    /// PedestrianCrossing argument true. Lower lots use groups of six lots per three crossings, for
    /// example lot 14 gives ((14-1)/6)*3 = 6.
    /// </summary>
    [HideInInspector]
    private int parkingLot = -1;
    /// <summary>
    /// Saved by SavePosition and put back by UpdateQueuePosition.
    /// </summary>
    private Vector3 lastPosition;
    private Vector3 lastCheckQueuePosition;
    /// <summary>
    /// Distance between neighbouring places in a shop queue; GetQueuePos multiplies it by the shop
    /// queue place.
    /// </summary>
    private float frontSpacing = 0.5f;
    private int dist = 1;
    /// <summary>
    /// Set to 1 when the shopper reaches a shop's choice point in STATUS_SHOPINMARKET.
    /// </summary>
    private int posStatus; 
    public int CashierQueueOrder
    {
        get
        {
            return cashierQueueOrder;
        }

        set
        {
            cashierQueueOrder = value;
        }
    }

    public int CashierID
    {
        get
        {
            return cashierID;
        }

        set
        {
            cashierID = value;
        }
    }

    public int ParkingLot
    {
        get
        {
            return parkingLot;
        }

        set
        {
            parkingLot = value;
        }
    }
    /// <summary>
    /// Current status code. Assigning it directly, as Update does for STATUS_CHECKERACCOUNTS, keeps
    /// Index; SetStatus also resets Index to 0.
    /// </summary>
    public int Status
    {
        get
        {
            return status;
        }

        set
        {
            status = value;
        }
    }
    /// <summary>
    /// Place in the checker queue. It starts at 99 and is reset to 99. Update starts checker
    /// accounts only when it reaches 0. GetCheckQueuePos uses it as a depth multiplier, and
    /// MoveForwardToLeave sets it to -2.
    /// </summary>
    [HideInInspector]
    private int cashierQueueOrder = 99;
    /// <summary>
    /// Checker index, -1 meaning none; GetCheckProgressTime returns 0 for -1.
    /// </summary>
    [HideInInspector]
    private int cashierID = -1;

    public int[] ShopQueue
    {
        get
        {
            return shopQueue;
        }

        set
        {
            shopQueue = value;
        }
    }
    /// <summary>
    /// Sub-step within the current status. Its meaning depends on Status: a crossing waypoint
    /// offset while arriving or leaving by car, a bus waypoint step, a guard flag during settling,
    /// or a term in the queue-position formulas.
    /// </summary>
    public int Index
    {
        get
        {
            return index;
        }

        set
        {
            index = value;
        }
    }

    /// <summary>
    /// Salesperson index within the current shop, used by the settle and progress-time lookups and
    /// by GetQueuePos.
    /// </summary>
    public int QueueID
    {
        get
        {
            return queueID;
        }

        set
        {
            queueID = value;
        }
    }

    /// <summary>
    /// Accumulates frame time while the status is STATUS_QUEUEING or STATUS_CHECKERQUEUEING, and is
    /// cleared when checker accounts start.
    /// </summary>
    public float AddQueueTimeOffset
    {
        get
        {
            return addQueueTimeOffset;
        }

        set
        {
            addQueueTimeOffset = value;
        }
    }

    public Family CursFamily
    {
        get
        {
            return cursFamily;
        }

        set
        {
            cursFamily = value;
        }
    }

    public bool IsReturn
    {
        get
        {
            return isReturn;
        }

        set
        {
            isReturn = value;
        }
    }

    public Vector3 StartPos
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

    public BigInteger Money
    {
        get
        {
            return money;
        }

        set
        {
            money = value;
        }
    }

    /// <summary>
    /// 1 means the customer came by car and belongs to a parent Family; 2 is set by ShowFromBus for
    /// bus arrivals, which LeaveMarket sends down the street instead of back to a car.
    /// </summary>
    public int HasCar
    {
        get
        {
            return hasCar;
        }

        set
        {
            hasCar = value;
        }
    }

    /// <summary>
    /// Place in each shop's queue, indexed by shop id. Awake fills it with 99, and Update treats 0
    /// as being at the front.
    /// </summary>
    private int[] shopQueue = new int[11];
    /// <summary>
    /// Shop ids still to visit; ChoiceNextShop removes each one as it is picked, so no shop is
    /// visited twice.
    /// </summary>
    private List<int> shopOrder = new List<int>();
    /// <summary>
    /// Per-shop percentage chance of joining the queue, indexed by shop id, checked in Rest.
    /// </summary>
    private int[] inShopPer = new int[] { 100, 80, 80, 50, 30, 20, 10, 5, 4, 3, 2 };
    /// <summary>
    /// Guard flags indexed by Index. Update sets the slot to 1 so Rest starts only once per
    /// arrival, and Rest clears it to 0 when done.
    /// </summary>
    private int[] purchaseStatus = new int[11];
    public int curCustomerID = -1;

    public Vector3 LastPosition
    {
        get
        {
            return lastPosition;
        }

        set
        {
            lastPosition = value;
        }
    }

    public int[] PurchaseStatus
    {
        get
        {
            return purchaseStatus;
        }

        set
        {
            purchaseStatus = value;
        }
    }
    /// <summary>
    /// Counts instances in the shared static Id, gives this customer a random body model from
    /// model_type parented under it, and marks every shop queue place as 99 so no queue reads as
    /// front.
    /// </summary>
    void Awake()
    {
        Customer.Id++;
        Man = Instantiate(Customer.model_type[UnityEngine.Random.Range(0, Customer.model_type.Length)]);
        Man.transform.parent = transform;
        Vector3 temp = Man.transform.position;
        Man.transform.position = temp;
        tm.text = "id:" + Id + " status:" + status;
        PathfindSimple = GetComponent<PathfindSimple>();
        RichAI = GetComponent<Pathfinding.RichAI>();

        for (int i = 0; i < ShopQueue.Length; i++)
        {
            ShopQueue[i] = 99;
        }
        showid.SetActive(false);
    }

    public Transform LoadTf
    {
        get
        {
            return loadTf;
        }

        set
        {
            loadTf = value;
        }
    }

    public Vector3 LoadPos
    {
        get
        {
            return loadPos;
        }

        set
        {
            loadPos = value;
        }
    }

    public List<int> ShopOrder
    {
        get
        {
            return shopOrder;
        }

        set
        {
            shopOrder = value;
        }
    }

    public int[] InShopPer
    {
        get
        {
            return inShopPer;
        }

        set
        {
            inShopPer = value;
        }
    }

    /// <summary>
    /// Joins the shop ids with a trailing comma, for example [0, 2] gives "0,2,".
    /// </summary>
    public string ShopOrderString()
    {
        string temp = "";
        foreach (int i in ShopOrder)
        {
            temp += i + ",";
        }
        return temp;
    }
    /// <summary>
    /// Lists every shop from 0 up to and including CurMarketlv; for example, CurMarketlv 3 gives
    /// 0,1,2,3.
    /// </summary>
    public void InitShopOrder()
    {
        ShopOrder.Clear();
        for (int i = 0; i < GameData.Instance.CurMarketlv + 1; i++)
        {
            ShopOrder.Add(i);
        }
        string temp = "";
        foreach (int i in ShopOrder)
        {
            temp += i + ",";
        }
    }

    /// <summary>
    /// Swaps each element with one at a random index over the whole array. It changes the passed
    /// array in place and returns that same array.
    /// </summary>
    public int[] GetRandomNum(int[] num)
    {
        for (int i = 0; i < num.Length; i++)
        {
            int temp = num[i];
            int r = UnityEngine.Random.Range(0, num.Length);
            num[i] = num[r];
            num[r] = temp;
        }
        return num;
    }

    /// <summary>
    /// 顺序打乱列表
    /// </summary>
    public List<T> RandomSortList<T>(List<T> ListT)
    {
        // Builds a new list by inserting each item at a random position from 0 to the current
        // count, so the input list is left unchanged.
        System.Random random = new System.Random();
        List<T> newList = new List<T>();
        foreach (T item in ListT)
        {
            newList.Insert(random.Next(newList.Count + 1), item);
        }
        return newList;
    }

    /// <summary>
    /// Every status change goes through here so the new status starts its sub-steps from Index 0.
    /// </summary>
    public void SetStatus(int st)
    {
        Status = st;
        Index = 0;
    }
    /// <summary>
    /// Called by name through Invoke from Load, 2 seconds after restoring a STATUS_FINDCHECKER
    /// customer.
    /// </summary>
    public void ReadyToFindChecker()
    {
        CheckerManager.Instance.AddCustomer(this);
        SetStatus(STATUS_CHECKERQUEUEING);
    }
    /// <summary>
    /// Resumes movement for the saved Status and Index. It picks the matching waypoint, waits or
    /// stops without re-planning, or for statuses not listed heads again to NextPoint.
    /// </summary>
    public void Load()
    {
        // Car customers belong to the Family component on their parent, which LEAVEMARKET later
        // notifies.
        if (HasCar == 1)
        {
            CursFamily = transform.parent.GetComponent<Family>();
        }
        if (Status == STATUS_MOINTOMARKET)
        {
            if (Index == 0)
            {
                Show();
            }
            else
            {
                IfNavNull();
                // Same crossing formula as Show, with Index added as the step along the crossing.
                Vector3 p = MarketManager.Instance.PedestrianCrossing((parkingLot > 48 ? 0 : ((ParkingLot - 1) / 6) * 3) + Index, parkingLot > 48).transform.position;
                StartCoroutine(MoveToDestination(p));
            }
        }
        else if (Status == STATUS_LEAVEMARKETFORWALK)
        {
            Reset();
        }
        else if (Status == STATUS_FINDCHECKER)
        {
            Invoke("ReadyToFindChecker", 2);
        }
        else if (Status == STATUS_QUEUEING)
        {

        }
        else if (Status == STATUS_SHOPSETTLEACCOUNTS)
        {
            SetMove(false, Vector3.zero);
        }
        else if (Status == STATUS_CHECKERQUEUEING)
        {
            SetMove(true, NextPoint.position);
            MoveToNextPoint(NextPoint.position);
        }
        else if (Status == STATUS_CHECKERACCOUNTS)
        {
        }
        else if (Status == STATUS_LEAVEMARKET)
        {
            IfNavNull();
            Index = 0;
            // Index is 0 here, so the target is crossing base + 1.
            Vector3 p = MarketManager.Instance.PedestrianCrossing((parkingLot > 48 ? 0 : ((ParkingLot - 1) / 6) * 3) + (Index + 1), parkingLot > 48).transform.position;
            StartCoroutine(MoveToDestination(p));
        }
        else if (Status == STATUS_FROMBUSMOINTOMARKET)
        {
            ShowFromBus();
        }
        else
        {
            IfNavNull();
            StartCoroutine(MoveToDestination(NextPoint.position));
        }
    }
    public void IfNavNull()
    {
    }

    /// <summary>
    /// Adds this customer's Money to the game cash.
    /// </summary>
    public void GetMoney()
    {
        GameData.Instance.AddCash(Money);
    }


    PathfindSimple pathfindSimple;
    Pathfinding.RichAI richAI;
    NavMeshPath path;
    int pathid = 0;
    int nextShopId;
    public int NextShopId
    {
        get
        {
            return nextShopId;
        }

        set
        {
            nextShopId = value;
        }
    }

    public Vector3 TargetPos
    {
        get
        {
            return targetPos;
        }

        set
        {
            targetPos = value;
        }
    }

    public Transform NextPoint
    {
        get
        {
            return nextPoint;
        }

        set
        {
            nextPoint = value;
        }
    }

    public GameObject Man
    {
        get
        {
            return man;
        }

        set
        {
            man = value;
        }
    }
    public PathfindSimple PathfindSimple
    {
        get
        {
            return pathfindSimple;
        }

        set
        {
            pathfindSimple = value;
        }
    }

    public Pathfinding.RichAI RichAI
    {
        get
        {
            return richAI;
        }

        set
        {
            richAI = value;
        }
    }

    public float FrontSpacing
    {
        get
        {
            return frontSpacing;
        }

        set
        {
            frontSpacing = value;
        }
    }

    public bool Queueing
    {
        get
        {
            return queueing;
        }

        set
        {
            queueing = value;
        }
    }

    public float ProgressTime
    {
        get
        {
            return progressTime;
        }

        set
        {
            progressTime = value;
        }
    }

    public float CheckProgressTime
    {
        get
        {
            return checkProgressTime;
        }

        set
        {
            checkProgressTime = value;
        }
    }

    Transform loadTf;
    Vector3 loadPos;
    /// <summary>
    /// Starts a bus arrival. It lifts the body to y 0.3 and walks to child "2" of the current
    /// grade's FromBusStopToMarket path, with grade capped at 9. Update then steps Index 0→1→2,
    /// targeting children "3" and "4", then moves through Index 3 and 4 before shopping. Status is
    /// set last, so Index is 0 when Update takes over.
    /// </summary>
    public void ShowFromBus()
    {
        Vector3 temp = transform.position;
        temp.y = 0.3f;
        transform.position = temp;

        int curGrade = ParkingData.parkingData.currentGrade;
        if (curGrade >= 9)
        {
            curGrade = 9;
        }
        Vector3 p = BusManager.Instance.transform.Find("FromBusStopToMarket/" + curGrade + "/" + "2").position;
        SetMove(true, p);
        StartCoroutine(MoveToDestination(p));

        hasCar = 2;
        SetStatus(STATUS_FROMBUSMOINTOMARKET);
    }
    public void Show()
    {
        Vector3 temp = transform.position;
        temp.y = 0.3f;
        transform.position = temp;
        // StartPos is where a car customer appeared; leaving at Index -1 walks back to it.
        StartPos = transform.position;
        Vector3 p = MarketManager.Instance.PedestrianCrossing((parkingLot > 48 ? 0 : ((ParkingLot - 1) / 6) * 3) + Index, parkingLot > 48).transform.position;
        SetMove(true, p);
        StartCoroutine(MoveToDestination(p));
    }
    /// <summary>
    /// Moves the return point to a new parking position. It re-aims the walk at the current
    /// crossing waypoint only while leaving with Index above -2 or arriving with Index below 2.
    /// </summary>
    public void UpdateParking(Vector3 position)
    {
        StartPos = position;
        if (status == STATUS_LEAVEMARKET)
        {
            if (Index > -2)
            {
                Vector3 p = MarketManager.Instance.PedestrianCrossing((parkingLot > 48 ? 0 : ((ParkingLot - 1) / 6) * 3) + Index, parkingLot > 48).transform.position;
                StartCoroutine(MoveToDestination(p));
            }
        }
        else if (Status == STATUS_MOINTOMARKET)
        {
            if (Index < 2)
            {
                Vector3 p = MarketManager.Instance.PedestrianCrossing((parkingLot > 48 ? 0 : ((ParkingLot - 1) / 6) * 3) + Index, parkingLot > 48).transform.position;
                StartCoroutine(MoveToDestination(p));
            }
        }
    }
    /// <summary>
    /// Returns the customer to its first state and deactivates it. It clears money, purchase flags,
    /// list registration and queue order, hides NextPoint, and sets status 0 with Index 0.
    /// </summary>
    public void Reset()
    {
        isPauseAllMover = false;
        gameObject.SetActive(false);
        isReturn = false;
        isAddTolist = false;
        PurchaseStatus = new int[11];
        Money = 0;
        dist = 1;
        CashierQueueOrder = 99;
        NextPoint.transform.gameObject.SetActive(false);
        NextShopId = 0;
        SetStatus(STATUS_MOINTOMARKET);
    }
    int isBuying = 0;
    /// <summary>
    /// Purchase stage: 0 while deciding in Rest, 1 at the front of a shop queue, 2 at the front
    /// after requeueing, 3 when settling starts, and 4 after the 0.1 second settle delay.
    /// </summary>
    public int IsBuying
    {
        get
        {
            return isBuying;
        }

        set
        {
            isBuying = value;
        }
    }
    public int PosStatus
    {
        get
        {
            return posStatus;
        }

        set
        {
            posStatus = value;
        }
    }
    /// <summary>
    /// Removes the customer from MarketManager.CustomerNum. Bus customers walk down the street.
    /// Others enter STATUS_LEAVEMARKET with Index 3; Update then counts Index 3→2, runs BackToCar
    /// for 2, 1 and 0, walks to StartPos at -1, and deactivates at -2 if HasCar is 1.
    /// </summary>
    public void LeaveMarket()
    {
        MarketManager.Instance.CustomerNum.Remove(transform.gameObject);
        if (HasCar == 2)
        {
            SetStatus(STATUS_LEAVEMARKETFORWALK);
            StartCoroutine(LeaveStreet());
        }
        else
        {
            SetEnable(true);
            SetStatus(STATUS_LEAVEMARKET);
            Index = 3;
        }
    }
    /// <summary>
    /// Walks toward ReadyOutMarketPos and starts leaving after 2 seconds, whether or not the point
    /// was reached.
    /// </summary>
    public IEnumerator MoveForwardToLeave()
    {
        SetEnable(false);
        SetMove(true, MarketManager.Instance.ReadyOutMarketPos.transform.position);
        MoveToNextPoint(MarketManager.Instance.ReadyOutMarketPos.transform.position);
        yield return new WaitForSeconds(2);
        LeaveMarket();
        CashierQueueOrder = -2;
    }

    private bool isPauseAllMover;
    private Transform nextPoint = null;
    private Family cursFamily;
    private bool isReturn = false;
    private bool queueing = false;
    private int hasCar;
    public GameObject showid;
    private Vector3 startPos;
    private Vector3 targetPos;
    public float progressTime = 0;
    public float checkProgressTime = 0;
    bool isAddTolist = false;
    public GameObject face;
    public TextMesh tm;
    private int queueID;
    private float addQueueTimeOffset;
    public int status;
    private GameObject man;
    private int index;
    private string moneyShow;
    private BigInteger money;
    public void GotoChecker(Vector3 pos)
    {
        SetMove(true, pos);
        StartCoroutine(MoveToDestination(pos));
    }

    /// <summary>
    /// Steps the body forward once, turns the model toward zero rotation over about 1.2 seconds of
    /// frames, waits 1.2 seconds more, and then moves Index from 0 to 2.
    /// </summary>
    IEnumerator MoveInMarket()
    {
        transform.position += Vector3.forward * Time.deltaTime * 4f;
        Quaternion targetRota = Quaternion.Euler(0, 0, 0);
        for (float i = 0; i < 1.2f; i += Time.deltaTime)
        {
            Man.transform.rotation = Quaternion.Slerp(Man.transform.rotation, targetRota, Time.deltaTime);
            yield return null;
        }
        yield return new WaitForSeconds(1.2f);
        if (Index == 0)
        {
            Index = 2;
            SetEnable(true);
        }
    }
    IEnumerator MoveOutMarket()
    {
        Vector3 target = MarketManager.Instance.ReadyOutMarketPos.transform.position;
        // Exact Vector3 equality is reached because MoveTowards lands on the target once the
        // remaining distance is within one step at 5 units per second.
        while (transform.position != target)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 5f);
            yield return 0;
        }
        yield return 0;
        if (Index == 4)
        {
            Index--;
            SetEnable(true);
        }
    }
    public void SetEnable(bool enable)
    {

    }
    public int CurCustomerID
    {
        get
        {
            return curCustomerID;
        }

        set
        {
            curCustomerID = value;
        }
    }

    public string MoneyShow
    {
        get
        {
            return moneyShow;
        }

        set
        {
            moneyShow = value;
        }
    }

    public GameObject Face
    {
        get
        {
            return face;
        }

        set
        {
            face = value;
        }
    }

    void Update()
    {
        // Debug label refreshed every frame with the next point, car flag, status, purchase stage,
        // queue id and money.
        tm.text = "np:" + NextPoint.position + " hc:" + HasCar + " s:" + Status + "  isbuy:;" + isBuying + " qd:" + queueID + " Money:" + Money;
        if (Status > STATUS_MOINTOMARKET && Status < STATUS_LEAVEMARKET)
        {
            // isAddTolist makes the CustomerNum registration happen once; Reset clears it.
            if (!isAddTolist)
            {
                isAddTolist = true;
                MarketManager.Instance.CustomerNum.Add(transform.gameObject);
            }
        }
        if (status == STATUS_QUEUEING || status == STATUS_CHECKERQUEUEING)
        {
            AddQueueTimeOffset += Time.deltaTime;
        }
        // Every status decision below runs only on frames where the path has ended, so a branch
        // that does not start a new move can run again on later frames.
        if (PathfindSimple.EndPath())
        {
            if (Status == STATUS_GOTOQUEUEING)
            {
                SetStatus(STATUS_QUEUEING);
            }
            else if (Status == STATUS_FINDCHECKER)
            {
                CheckerManager.Instance.AddCustomer(this);
                SetStatus(STATUS_CHECKERQUEUEING);
            }
            else if (Status == STATUS_FROMBUSMOINTOMARKET)
            {
                // Bus arrival: Index 2→3 and then 3→4 without new moves. At 4 it starts shopping,
                // or goes straight to GoToNextShop if ShopOrder is empty.
                if (Index == 2)
                {
                    Index = 3;
                }
                else if (Index == 3)
                {
                    SetEnable(false);
                    Index++;
                }
                else if (Index == 4)
                {
                    SetStatus(STATUS_SHOPINMARKET);
                    Index = 0;
                    if (ShopOrder.Count == 0)
                    {
                        StartCoroutine(GoToNextShop());
                        return;
                    }
                    NextShopId = ChoiceNextShop();
                    Vector3 p = MarketManager.Instance.ChoicePoint(NextShopId).transform.position;
                    StartCoroutine(MoveToDestination(p));
                }
                else
                {
                    // Index 0 and 1 step to the next bus waypoint, named Index + 2, so children
                    // "3" and "4".
                    Index++;

                    int curGrade = ParkingData.parkingData.currentGrade;
                    if (curGrade >= 9)
                    {
                        curGrade = 9;
                    }
                    Vector3 p = BusManager.Instance.transform.Find("FromBusStopToMarket/" + curGrade + "/" + (Index + 2)).position;
                    StartCoroutine(MoveToDestination(p));
                }
            }
            else if (Status == STATUS_MOINTOMARKET)
            {
                // Car arrival: Index 0 and 1 walk to crossing base+1 and base+2, and reaching
                // Index 2 begins shopping. An empty ShopOrder goes straight to checkout or
                // leaving.
                if (Index == 2)
                {
                    SetStatus(STATUS_SHOPINMARKET);
                    Index = 0;
                    if (ShopOrder.Count == 0)
                    {
                        StartCoroutine(GoToNextShop());
                        return;
                    }
                    NextShopId = ChoiceNextShop();
                    Vector3 p = MarketManager.Instance.ChoicePoint(NextShopId).transform.position;
                    StartCoroutine(MoveToDestination(p));
                }
                else if (Index == 3)
                {
                    Man.transform.Rotate(0, 0, 0);
                    SetEnable(false);
                    // SetStatus on the next line resets Index to 0 after this increment.
                    Index++;
                    SetStatus(STATUS_MOININTOMARKET);
                }
                else if (Index == 5)
                {
                    SetStatus(STATUS_SHOPINMARKET);
                    Index = 0;
                    if (ShopOrder.Count == 0)
                    {
                        StartCoroutine(GoToNextShop());
                        return;
                    }
                    NextShopId = ChoiceNextShop();
                    Vector3 p = MarketManager.Instance.ChoicePoint(NextShopId).transform.position;
                    StartCoroutine(MoveToDestination(p));
                }
                else
                {
                    Index++;
                    Vector3 p = MarketManager.Instance.PedestrianCrossing((parkingLot > 48 ? 0 : ((ParkingLot - 1) / 6) * 3) + Index, parkingLot > 48).transform.position;
                    StartCoroutine(MoveToDestination(p));
                }
            }
            else if (Status == STATUS_SHOPINMARKET)
            {
                // Starts the Rest decision once per arrival; the flag stops it from restarting on
                // the following frames while the path stays ended.
                if (PurchaseStatus[Index] == 0)
                {
                    PosStatus = 1;
                     PurchaseStatus[Index] = 1;
                    StartCoroutine(Rest());
                }
            }
            else if (Status == STATUS_SHOPSETTLEACCOUNTS)
            {
                // Index 0 to 1 makes the settle start happen once.
                if (Index == 0)
                {
                    StartSettleAccounts();
                    SetMove(false,Vector3.zero);
                    Index = 1;
                }
            }
            else if (status == STATUS_QUEUEING)
            {
                Queueing = true;
                SetEnable(false);
                LoadTf = transform;
                SetMove(false, Vector3.zero);
                // Place 0 means front of the shop queue; the shop is then asked to pick its queue
                // list.
                if (ShopQueue[NextShopId] == 0)
                {
                    IsBuying = 1;
                    MarketManager.Instance.ShopList[NextShopId].GetComponent<Shop>().ChoiceQueueList();
                }
            }
            else if (status == STATUS_REQUEUEING)
            {
                Queueing = true;
                SetEnable(false);
                if (ShopQueue[NextShopId] == 0)
                {
                    IsBuying = 2;
                    MarketManager.Instance.ShopList[NextShopId].GetComponent<Shop>().ChoiceQueueList();
                }
            }
            else if (status == STATUS_CHECKERQUEUEING)
            {
                SetEnable(false);
                SetMove(false,Vector3.zero);
                // At the front of the checker queue: status changes directly, so Index is kept,
                // and the checker is set up.
                if (CashierQueueOrder == 0)
                {
                    AddQueueTimeOffset = 0;
                    status = STATUS_CHECKERACCOUNTS;
                    StartCheckerAccounts();
                    return;
                }
            }
            else if (status == STATUS_LEAVEMARKET)
            {
                // Counts Index down from 3; BackToCar decrements it after each crossing it
                // targets.
                if (Index == 3)
                {
                    Index = 2;
                }
                else if (Index <= 2 && Index >= 0)
                {
                    StartCoroutine(BackToCar());
                }
                else if (Index == -1)
                {
                    StartCoroutine(MoveToDestination(StartPos));
                    Index--;
                }
                else if (Index < 0)
                {
                    if (HasCar == 1)
                    {
                        IsReturn = true;
                        gameObject.SetActive(false);
                        CursFamily.CheckAllCustomersBack();
                    }
                }
            }
        }
    }
    /// <summary>
    /// True for a bus customer still on the first two waypoints outside the market.
    /// </summary>
    public bool IsOutMarket()
    {
        return (Status == STATUS_FROMBUSMOINTOMARKET && Index < 2);
    }
    /// <summary>
    /// Turns the model a small step toward 180 degrees at Index 2, targets crossing base + Index,
    /// and decrements Index after one frame. For lot 14 that gives crossings 8, 7 and 6 for Index
    /// 2, 1 and 0.
    /// </summary>
    IEnumerator BackToCar()
    {
        if (Index == 2)
        {
            Quaternion targetRota = Quaternion.Euler(0, 180, 0);
            Man.transform.rotation = Quaternion.Slerp(Man.transform.rotation, targetRota, Time.deltaTime * 20f);
        }
        Vector3 p = MarketManager.Instance.PedestrianCrossing(((ParkingLot> 48 ? 0 : (ParkingLot - 1) / 6) * 3) + index, ParkingLot > 48).transform.position;
        StartCoroutine(MoveToDestination(p));
        yield return 0;
        Index--;
    }
    /// <summary>
    /// Bus customers leave without pathfinding. After 2 seconds it stops the AI and moves directly
    /// at 3 units per second through FromMarketToBusStop children "3" then "2" of the capped grade.
    /// It then moves 50 units along +x, removes itself from BusManager.CustomerList and resets.
    /// </summary>
    IEnumerator LeaveStreet()
    {
        yield return new WaitForSeconds(2);
        SetMove(false,Vector3.zero);
        int curGrade = ParkingData.parkingData.currentGrade;
        if (curGrade >= 9)
        {
            curGrade = 9;
        }
        // This local hides the index field; the loop visits 3 and 2 and stops before 1.
        int index = 3;
        while (index > 1)
        {
            Vector3 targetPos = BusManager.Instance.transform.Find("FromMarketToBusStop/" + curGrade + "/" + index).position;
            Quaternion targetQua = BusManager.Instance.transform.Find("FromMarketToBusStop/" + curGrade + "/" + index).rotation;
            while (transform.position != targetPos)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * 3f);
                Man.transform.rotation = Quaternion.Slerp(Man.transform.rotation, targetQua, Time.deltaTime * 10f);

                yield return 0;
            }
            yield return 0;
            index--;
        }
        yield return 0;
        Vector3 endPos = transform.position;
        endPos.x = endPos.x + 50;
        Quaternion targetQuaTwo = Quaternion.Euler(0, 90, 0);
        while (transform.position != endPos)
        {
            transform.position = Vector3.MoveTowards(transform.position, endPos, Time.deltaTime * 3f);
            Man.transform.rotation = Quaternion.Slerp(Man.transform.rotation, targetQuaTwo, Time.deltaTime * 10f);

            yield return 0;
        }
        yield return 0;
        BusManager.Instance.CustomerList.Remove(this);
        Reset();
    }
    public void StartCheckerAccounts()
    {
        // Started by name, so the 0.1 second delay runs before the checker is told which cashier
        // it serves.
        StartCoroutine("InitCheckerAccounts");
    }
    IEnumerator InitCheckerAccounts()
    {
        yield return new WaitForSeconds(0.1f);
        // The array is indexed with the field cashierID, which is the same value as CashierID.
        CheckerManager.Instance.Checkers[cashierID].GetComponent<Checker>().CashierID = CashierID;
        CheckerManager.Instance.Checkers[cashierID].GetComponent<Checker>().InitQuadSlide();
    }
    /// <summary>
    /// IsBuying goes to 3 now and to 4 after the 0.1 second delay, when the salesperson's progress
    /// display starts.
    /// </summary>
    public void StartSettleAccounts()
    {
        IsBuying = 3;
        StartCoroutine("InitSettleAccounts");
    }
    IEnumerator InitSettleAccounts()
    {

        yield return new WaitForSeconds(0.1f);
        IsBuying = 4;

        MarketManager.Instance.ShopList[NextShopId].GetComponent<Shop>().Salesperson[QueueID].GetComponent<Salesperson>().InitQuadSlide();
    }

    /// <summary>
    /// Restarts the current salesperson's progress display with a given time.
    /// </summary>
    public void ReProgressTime(float time)
    {
        MarketManager.Instance.ShopList[NextShopId].GetComponent<Shop>().Salesperson[QueueID].GetComponent<Salesperson>().ReInitQuadSlide(time);
    }
    /// <summary>
    /// Returns 0 when QueueID has no salesperson in the current shop.
    /// </summary>
    public float GetSalespersonProgressTime()
    {
        if (MarketManager.Instance.ShopList[NextShopId].GetComponent<Shop>().Salesperson.Count <= QueueID)
        {
            return 0;
        }
        return MarketManager.Instance.ShopList[NextShopId].GetComponent<Shop>().Salesperson[QueueID].GetComponent<Salesperson>().GetProgressTime();
    }
    /// <summary>
    /// Returns 0 when CashierID is -1, beyond the checker list, or points to a null entry.
    /// </summary>
    public float GetCheckProgressTime()
    {
        if (CheckerManager.Instance.Checkers.Count <= CashierID || CashierID==-1||CheckerManager.Instance.Checkers[CashierID] == null)
        {
            return 0;
        }
        return CheckerManager.Instance.Checkers[CashierID].GetComponent<Checker>().GetProgressTime();
    }
    /// <summary>
    /// Decides at a shop after 0.3 seconds whether to queue. Random.Range(0, 100) gives an integer
    /// from 0 to 99, so the &lt;= test passes 51 of 100 values when InShopPer is 50. It passes
    /// always for shop 0, whose value is 100. Otherwise the customer moves to the next shop.
    /// </summary>
    IEnumerator Rest()
    {
        SetEnable(false);
        IsBuying = 0;
        yield return new WaitForSeconds(0.3f);
        float ran = UnityEngine.Random.Range(0, 100);
        SetEnable(true);

        if (ran <= InShopPer[NextShopId])
        {
            MarketManager.Instance.ShopList[NextShopId].GetComponent<Shop>().AddQueue(this);
        }
        else
        {
            RunGotoNext();
        }
        PurchaseStatus[Index] = 0;
    }
    /// <summary>
    /// Offsets the checker queue point along z by 0.7 per place; for example, order 3 puts it 2.1
    /// further.
    /// </summary>
    public Vector3 GetCheckQueuePos(int checkerId)
    {
        Vector3 pos = CheckerManager.Instance.CheckerQueuePos[checkerId].transform.position;
        pos.z += CashierQueueOrder * 0.7f;
        return pos;
    }
    /// <summary>
    /// Picks the queue anchor child named by the shop level under Queue/&lt;ShopID+1&gt;. If the
    /// folder has fewer children than ShopLvMax, the level is capped at the child count; for
    /// example, 3 children and Lv 5 use child "3". The anchor is added to the shop model position
    /// with y zeroed.
    /// </summary>
    public Vector3 GetQueuePos(int ShopID, int SaleID)
    {
        GameObject start = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/Queue/" + (ShopID + 1)).gameObject;
        GameObject QPos;
        if (start.transform.childCount < GameData.Instance.ShopLvMax)
        {
            QPos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/Queue/" + (ShopID + 1) + "/" + (MarketManager.Instance.ShopList[ShopID].GetComponent<Shop>().Lv > start.transform.childCount ? start.transform.childCount : MarketManager.Instance.ShopList[ShopID].GetComponent<Shop>().Lv)).gameObject;
        }
        else
        {
            QPos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/Queue/" + (ShopID + 1) + "/" + (MarketManager.Instance.ShopList[ShopID].GetComponent<Shop>().Lv)).gameObject;
        }
        Vector3 targetPosition;
        targetPosition = MarketManager.Instance.ShopList[ShopID].GetComponent<Shop>().ShopModel.transform.position;
        targetPosition.y = 0;
        targetPosition += QPos.transform.position;

        // Shop 5's queue runs along +x with the salesperson offset on z; other shops' queues run
        // along -z with the offset on x. Depth is Index + FrontSpacing × place, so Index 0 and
        // place 2 give 1.0.
        if (ShopID == 5)
        {
            targetPosition.z += GameData.Instance.PosOffset[SaleID];
            // The place is read from ShopQueue[NextShopId], not from the ShopID argument.
            targetPosition.x += Index + FrontSpacing * ShopQueue[NextShopId];
        }
        else
        {
            targetPosition.x += GameData.Instance.PosOffset[SaleID];
            targetPosition.z -= Index + FrontSpacing * ShopQueue[NextShopId];
        }
        return targetPosition;
    }

    public Vector3 GetCheckerQueuePos(int ShopID, int SaleID)
    {
        // Behind the salesperson by 3.5 + Index + 0.7 per place; for example, place 2 at Index 0
        // gives 4.9.
        Vector3 QPos = MarketManager.Instance.ShopList[ShopID].GetComponent<Shop>().Salesperson[SaleID].transform.gameObject.transform.position;
        QPos.z -= 3.5f + Index + 0.7f * ShopQueue[NextShopId];
        return QPos;
    }
    /// <summary>
    /// Teleports to the shop's position from MarketManager.shopPosChange.
    /// </summary>
    public void UpdateDestination()
    {
        Vector3 qPos = MarketManager.Instance.shopPosChange()[NextShopId].transform.position;
        transform.position = qPos;
    }
    public void UpdateQueuePosition()
    {
        transform.position = LastPosition;
    }
    /// <summary>
    /// Teleports to the current queue spot, moved 0.5 back on z.
    /// </summary>
    public void UpdateMarketQueuePosition()
    {
        Vector3 qPos = GetQueuePos(NextShopId, QueueID);
        qPos.z -= 0.5f;
        transform.position = qPos;
    }
    public void UpdatePath()
    {
        Vector3 qPos = GetQueuePos(NextShopId, QueueID);
        MoveToNextPoint(qPos);
    }
    public void SavePosition()
    {
        LastPosition = transform.position;
    }
    public void RunGotoNext()
    {
        StartCoroutine(GoToNextShop());
    }
    /// <summary>
    /// When no shops remain, a customer with money heads to ReadyGoCheck. A customer without money
    /// shows the face at a fixed angle and leaves, and the face is hidden 10 seconds later.
    /// Otherwise the next shop's point is chosen.
    /// </summary>
    IEnumerator GoToNextShop()
    {
        if (ShopOrder.Count == 0)
        {
            if (Money > 0)
            {
                SetEnable(true);
                SetStatus(STATUS_FINDCHECKER);
                Vector3 po = MarketManager.Instance.ReadyGoCheck.transform.position;
                // Each axis is shifted by ±0.2 at random so customers do not target the exact same
                // point.
                po.x += (UnityEngine.Random.Range(0, 100) < 50 ? -0.2f : 0.2f);
                po.y += (UnityEngine.Random.Range(0, 100) < 50 ? -0.2f : 0.2f);
                po.z += (UnityEngine.Random.Range(0, 100) < 50 ? -0.2f : 0.2f);
                SetMove(true, po);
                StartCoroutine(MoveToDestination(po));
            }
            else
            {
                Face.transform.eulerAngles = new Vector3(36, -45, 0);
                Face.SetActive(true);
                StartCoroutine(MoveForwardToLeave());
            }
            yield return new WaitForSeconds(10f);
            Face.SetActive(false);

        }
        else
        {
            SetStatus(STATUS_SHOPINMARKET);
            SetEnable(true);
            NextShopId = ChoiceNextShop();
            Vector3 p = MarketManager.Instance.ChoicePoint(NextShopId).transform.position;
            p.x += (UnityEngine.Random.Range(0, 100) < 50 ? -0.2f : 0.2f);
            p.y += (UnityEngine.Random.Range(0, 100) < 50 ? -0.2f : 0.2f);
            p.z += (UnityEngine.Random.Range(0, 100) < 50 ? -0.2f : 0.2f);
            SetMove(true, p);
            StartCoroutine(MoveToDestination(p));
        }
    }

    /// <summary>
    /// Vector3.zero means "keep the current destination", so a real destination at the world origin
    /// is never assigned. Disabling clears the target and removes the model's x tilt, keeping its y
    /// and z rotation, before turning both pathing components on or off together.
    /// </summary>
    public void SetMove(bool _enable,Vector3 nextP)
    {
        if (!_enable)
        {
            PathfindSimple.Target = null;
        }
        if (nextP !=Vector3.zero)
        {
            PathfindSimple.Ai.destination = nextP;
        }
        if (!_enable)
        {
            Quaternion temp = Man.transform.rotation;
            temp = Quaternion.Euler(0, temp.eulerAngles.y, temp.eulerAngles.z);
            Man.transform.rotation = temp;
        }
        PathfindSimple.enabled = _enable;
        RichAI.enabled = _enable;
    }
    /// <summary>
    /// Every customer move goes through the one NextPoint transform, so each call replaces the
    /// previous target. The target height is matched to the model so the point stays on its level.
    /// Any callback coroutine starts immediately, not on arrival.
    /// </summary>
    public void MoveToNextPoint(Vector3 target, IEnumerator callback = null)
    {
        target.y = this.Man.transform.position.y;
        NextPoint.position = target;
        this.PathfindSimple.Target = this.NextPoint;
        this.PathfindSimple.StartMove();
        if (callback != null)
        {
            StartCoroutine(callback);
        }

    }

    /// <summary>
    /// The move is issued before the first yield, so StartCoroutine on this issues it at once in
    /// the same frame.
    /// </summary>
    public IEnumerator MoveToDestination(Vector3 targetPosition, IEnumerator callback = null)
    {
        MoveToNextPoint(targetPosition, callback);
        yield return 0;
    }
    public void UpdateShopLvPositionFix()
    {
    }

    /// <summary>
    /// Adds the newly unlocked shop, CurMarketlv, to the shops still to visit.
    /// </summary>
    public void UpdateShopOrder()
    {
        ShopOrder.Add(GameData.Instance.CurMarketlv);
        string temp = "";
        foreach (int i in ShopOrder)
        {
            temp += i + ",";
        }
    }

    /// <summary>
    /// Removes and returns a random remaining shop id. Callers check that ShopOrder is not empty
    /// first, since an empty list has no element to return.
    /// </summary>
    public int ChoiceNextShop()
    {
        int choice = UnityEngine.Random.Range(0, ShopOrder.Count);
        string s = "";
        foreach (int i in ShopOrder)
        {
            s += i + ",";
        }
        int nextShopID = ShopOrder[choice];
        ShopOrder.RemoveAt(choice);
        s = "";
        foreach (int i in ShopOrder)
        {
            s += i + ",";
        }
        return nextShopID;
    }

    /// <summary>
    /// Walks directly at 10 units per second through this object's own children "20", "21" and "22"
    /// for the capped grade. Each point is shifted by up to 0.99 in x and in z, with a random sign
    /// on each axis.
    /// </summary>
    public IEnumerator FromBusStopToMarket()
    {
        int curGrade = ParkingData.parkingData.currentGrade;
        if (curGrade >= 9)
        {
            curGrade = 9;
        }
        Vector3[] endpos = new Vector3[3];
        for (int i = 0; i < endpos.Length; i++)
        {
            endpos[i] = transform.Find("FromBusStopToMarket/" + curGrade + "/" + "2" + i).position;
            bool b = UnityEngine.Random.Range(0, 2) == 1;
            bool z = UnityEngine.Random.Range(0, 2) == 1;
            endpos[i].x += z ? -(UnityEngine.Random.Range(0, 100) / 100.0f) : UnityEngine.Random.Range(0, 100) / 100.0f;
            endpos[i].z += b ? -(UnityEngine.Random.Range(0, 100) / 100.0f) : UnityEngine.Random.Range(0, 100) / 100.0f;
            while (transform.position != endpos[i])
            {
                transform.position = Vector3.MoveTowards(transform.position, endpos[i], Time.deltaTime * 10);

                yield return 0;
            }
            yield return 0;
        }
        yield return 0;
    }

    void OnDrawGizmos()
    {

    }

    public void OnMouseEnter()
    {

    }
    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
