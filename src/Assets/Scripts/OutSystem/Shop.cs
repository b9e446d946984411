/*
 * Runs one shop's customer flow: TeamNum lanes of QueueLen slots each, plus one "being served"
 * slot per salesperson index. InitShop builds those nested lists and must run before AddQueue,
 * ChoiceQueueList or AllClear index into them. AddQueue places arriving customers in a lane.
 * ChoiceQueueList sends the front customer of the longest waiting lane to the first idle
 * salesperson and shifts that lane forward. NextCustomer ends a sale, pays the customer, frees the
 * salesperson and chains back into ChoiceQueueList. Creator builds the model and salespeople, Read
 * loads from an ES2 save or calls Creator, and UpdateLv rebuilds everything at the next level
 * while keeping service state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BigInteger = System.Numerics.BigInteger;

/// <summary>
/// 店铺类
/// </summary>
public class Shop : MonoBehaviour
{
    private int shopType = 0;
    /// <summary>
    /// 店铺类型，取值0-9
    /// </summary>
    public int ShopType
    {
        get
        {
            return this.shopType;
        }

        set
        {
            this.shopType = value;
        }
    }

    private int salespersonNum = 1;
    /// <summary>
    /// 店面内销售员数量
    /// </summary>
    public int SalespersonNum
    {
        get
        {
            return this.salespersonNum;
        }

        set
        {
            this.salespersonNum = value;
        }
    }

    private int lv = 1;
    /// <summary>
    /// 店面等级，取值1-9
    /// </summary>
    public int Lv
    {
        get
        {
            return this.lv;
        }

        set
        {
            this.lv = value;
        }
    }

    private GameObject shopModel;
    /// <summary>
    /// 店铺模型
    /// </summary>
    public GameObject ShopModel
    {
        get
        {
            return this.shopModel;
        }

        set
        {
            this.shopModel = value;
        }
    }

    /// <summary>
    /// 所有销售Npc
    /// </summary>
    private List<GameObject> salesperson = new List<GameObject>();
    public List<GameObject> Salesperson
    {
        get
        {
            return this.salesperson;
        }

        set
        {
            this.salesperson = value;
        }
    }

    /// <summary>
    /// 顾客几排队
    /// </summary>
    /// 
    private int customerForwardID = 0;
    public int CustomerForwardID
    {
        get
        {
            return this.customerForwardID;
        }

        set
        {
            this.customerForwardID = value;
        }
    }

    private int curSaleID; //购买

    /// <summary>
    /// 当前谁购买
    /// </summary>
    public int CurSaleID
    {
        get
        {
            return this.curSaleID;
        }

        set
        {
            this.curSaleID = value;
        }
    }

    /// <summary>
    /// 销售员上限
    /// </summary>
    private int salespersonNum_max = 5;

    public int SalespersonNum_max
    {
        get
        {
            return this.salespersonNum_max;
        }

        set
        {
            this.salespersonNum_max = value;
        }
    }


    /// <summary>
    /// 每项商品的售价
    /// </summary>
    private BigInteger curItemPrice = 10;
    /// <summary>
    /// 商圈位置
    /// </summary>
    private GameObject[] shopPos = new GameObject[1];

    /// <summary>
    /// 队列
    /// </summary>
    private List<List<Customer>> salequeueQueueAll = new List<List<Customer>>();
    public List<List<Customer>> SalequeueQueueAll
    {
        get
        {
            return salequeueQueueAll;
        }

        set
        {
            salequeueQueueAll = value;
        }
    }

    /// <summary>
    /// 正在服务哪个
    /// </summary>
    private List<Customer> curCustomer = new List<Customer>();
    public List<Customer> CurCustomer
    {
        get
        {
            return curCustomer;
        }

        set
        {
            curCustomer = value;
        }
    }

    /// <summary>
    /// 队列长度
    /// </summary>
    private int queueLen = 6;
    /// <summary>
    /// 队伍个数
    /// </summary>
    private int teamNum = 5;

    /// <summary>
    /// 队伍个数
    /// </summary>
    public int TeamNum
    {
        get
        {
            return teamNum;
        }
        set
        {
            teamNum = value;
        }
    }
    /// <summary>
    /// 队伍长度
    /// </summary>
    public int QueueLen
    {
        get
        {
            return queueLen;
        }

        set
        {
            queueLen = value;
        }
    }

    private Transform eff;
    public Transform Eff
    {
        get
        {
            return this.eff;
        }
        set
        {
            this.eff = value;
        }
    }


    public void Awake()
    {

    }



    /// <summary>
    /// 清空所有队列及服务的客户以及相关资源
    /// </summary>
    public void AllClear()
    {
        // Loops use TeamNum and QueueLen instead of the list counts, so the lists must still have
        // the shape InitShop built.
        for (int j = 0; j < TeamNum; j++)
        {
            for (int i = 0; i < QueueLen; i++)
            {
                if (SalequeueQueueAll[j][i] != null)
                {
                    SalequeueQueueAll[j][i].GetComponent<Customer>().StopAllCoroutines();
                    SalequeueQueueAll[j][i].GetComponent<Customer>().CancelInvoke();
                    SalequeueQueueAll[j][i].GetComponent<Customer>().Reset();
                }
            }
        }
        for (int i = 0; i < CurCustomer.Count; i++)
        {
            if (CurCustomer[i] != null)
            {
                CurCustomer[i].GetComponent<Customer>().StopAllCoroutines();
                CurCustomer[i].GetComponent<Customer>().CancelInvoke();
                CurCustomer[i].GetComponent<Customer>().Reset();
            }
        }
    }

    /// <summary>
    /// 初始化Shop
    /// </summary>
    public void InitShop()
    {
        // Type 0 gets 4 slots per lane, types 1 to 5 get 2, and any other type gets 1.
        switch (ShopType)
        {
            case 0:
                QueueLen = 4;
                break;
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                QueueLen = 2;
                break;
            default:
                QueueLen = 1;
                break;
        }
        // Resets to one salesperson on every init, regardless of earlier upgrades.
        SalespersonNum = 1;
        SalequeueQueueAll.Clear();
        for (int j = 0; j < TeamNum; j++)
        {
            List<Customer> queue = new List<Customer>();
            for (int i = 0; i < QueueLen; i++)
            {
                queue.Add(null);
            }
            SalequeueQueueAll.Add(queue);
        }

        CurCustomer.Clear();
        for (int i = 0; i < TeamNum; i++)
        {
            CurCustomer.Add(null);
        }
    }

    /// <summary>
    /// 店员空闲检测
    /// </summary>
    public int ShopassistantIdleDetection()
    {
        int posId = -1;

        // Returns the index of the first salesperson whose Reception is false, or -1 when all are
        // busy or the list is empty.
        for (int i = 0; i < this.Salesperson.Count; i++)
        {
            if (!this.Salesperson[i].GetComponent<Salesperson>().Reception)
            {
                posId = i;
                break;
            }
        }
        return posId;
    }

    /// <summary>
    /// 获取顾客数量
    /// </summary>
    /// <returns></returns>
    public int GetShopCustomerNum()
    {
        return GameData.Instance.AreaServerdNum[shopType];
    }

    /// <summary>
    /// 选择谁开始下一轮接待
    /// </summary>
    public void ChoiceQueueList()
    {
        // Only customers flagged Queueing count, so customers still walking to their slot don't
        // make a lane look longer.
        int maxLen = 0;
        for (int i = 0; i < SalequeueQueueAll[0].Count; i++)
        {
            if (SalequeueQueueAll[0][i] != null && SalequeueQueueAll[0][i].Queueing)
            {
                maxLen++;
            }
        }
        int teamId = 0;
        // Lane 0 is compared with itself first, and the strict less-than keeps the lowest index on
        // ties; for example, counts [1,3,3,0,0] select lane 1.
        for (int j = 0; j < TeamNum; j++)
        {
            int teamlen = 0;
            for (int i = 0; i < SalequeueQueueAll[j].Count; i++)
            {
                if (SalequeueQueueAll[j][i] != null && SalequeueQueueAll[j][i].Queueing)
                {
                    teamlen++;
                }
            }
            if (maxLen < teamlen)
            {
                maxLen = teamlen;
                teamId = j;
            }
        }

        if (maxLen == 0)
        {
            return;
        }
        //选择谁开始接待，并开始所有人向前移动
        GameObject tfCustomerFirst = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/First/" + (shopType + 1)).gameObject;
        GameObject tfCustomerFirstPos;
        // The marker child name is min(Lv, childCount) while fewer children than ShopLvMax exist;
        // for example, Lv 5 with 3 children uses child "3", so higher levels reuse the last
        // marker.
        if (tfCustomerFirst.transform.childCount < GameData.Instance.ShopLvMax)
        {
            tfCustomerFirstPos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/First/" + (shopType + 1) + "/" + ((MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv > tfCustomerFirst.transform.childCount) ? tfCustomerFirst.transform.childCount : MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv)).gameObject;
        }
        else
        {
            tfCustomerFirstPos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/First/" + (shopType + 1) + "/" + MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv).gameObject;
        }
        // The model position and the marker's world position are added together, and the sum is
        // used as the counter target.
        Vector3 finishPos = ShopModel.transform.position;
        finishPos += tfCustomerFirstPos.transform.position;

        // Checked after the target is built; with no idle salesperson the method returns and
        // nothing changes.
        int sid = ShopassistantIdleDetection();
        if (sid == -1)
        {
            return;
        }
        // Each salesperson index has its own x offset, so simultaneous customers stand at separate
        // counter spots.
        finishPos.x += GameData.Instance.PosOffset[sid];
        // The lane's front slot is taken even if it holds a non-queueing customer; a null front
        // leaves that slot null and stops.
        CurCustomer[sid] = SalequeueQueueAll[teamId][0];
        if (CurCustomer[sid] == null)
        {
            return;
        }
        this.Salesperson[sid].GetComponent<Salesperson>().Reception = true;
        CurCustomer[sid].LoadTf = CurCustomer[sid].transform;
        CurCustomer[sid].Queueing = false;
        CurCustomer[sid].SetMove(true, finishPos);
        CurCustomer[sid].MoveToNextPoint(finishPos);
        // QueueID now holds the salesperson index, which NextCustomer uses to free the matching
        // salesperson.
        CurCustomer[sid].QueueID = sid;
        CurCustomer[sid].ShopQueue[CurCustomer[sid].NextShopId] = -1;
        CurCustomer[sid].SetStatus(Customer.STATUS_SHOPSETTLEACCOUNTS);
        // Removing the front and appending null shifts everyone up one slot while keeping the lane
        // length at QueueLen.
        SalequeueQueueAll[teamId].RemoveAt(0);
        SalequeueQueueAll[teamId].Add(null);
        GameObject tfCustomerQueue = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/Queue/" + (shopType + 1)).gameObject;
        GameObject tfCustomerQueuePos;
        if (tfCustomerQueue.transform.childCount < GameData.Instance.ShopLvMax)
        {
            tfCustomerQueuePos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/Queue/" + (shopType + 1) + "/" + ((MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv > tfCustomerQueue.transform.childCount) ? tfCustomerQueue.transform.childCount : MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv)).gameObject;
        }
        else
        {
            tfCustomerQueuePos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/Queue/" + (shopType + 1) + "/" + MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv).gameObject;
        }
        for (int i = 0; i < SalequeueQueueAll[teamId].Count; i++)
        {
            if (SalequeueQueueAll[teamId][i] != null)
            {
                //顾客前进
                Vector3 queuePos = ShopModel.transform.position;
                queuePos += tfCustomerQueuePos.transform.position;
                queuePos.x += GameData.Instance.PosOffset[teamId];
                // Each remaining customer stands FrontSpacing times its new slot index behind the
                // lane's marker, and ShopQueue is decremented to match the shift.
                queuePos.z -= SalequeueQueueAll[teamId][i].FrontSpacing * i;
                SalequeueQueueAll[teamId][i].ShopQueue[ShopType]--;
                SalequeueQueueAll[teamId][i].SetMove(true, queuePos);
                SalequeueQueueAll[teamId][i].MoveToNextPoint(queuePos);
            }
        }
    }

    /// <summary>
    /// 重新调整当前顾客位置
    /// </summary>
    /// <param name="choiceSa"></param>
    public void CurCustomerResetPos(int choiceSa)
    {
        // Uses the same marker choice as ChoiceQueueList, then steps 0.5 back in z and keeps the
        // customer's own height, snapping instead of walking.
        GameObject tfCustomerFirst = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/First/" + (shopType + 1)).gameObject;
        GameObject tfCustomerFirstPos;
        if (tfCustomerFirst.transform.childCount < GameData.Instance.ShopLvMax)
        {
            tfCustomerFirstPos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/First/" + (shopType + 1) + "/" + ((MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv > tfCustomerFirst.transform.childCount) ? tfCustomerFirst.transform.childCount : MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv)).gameObject;
        }
        else
        {
            tfCustomerFirstPos = MarketManager.Instance.transform.Find("ShopPosData/CustomerPos/First/" + (shopType + 1) + "/" + MarketManager.Instance.ShopList[shopType].GetComponent<Shop>().Lv).gameObject;
        }

        Vector3 finishPos = ShopModel.transform.position;
        finishPos += tfCustomerFirstPos.transform.position;
        finishPos.x += GameData.Instance.PosOffset[choiceSa];
        finishPos.z -= 0.5f;
        if (CurCustomer[choiceSa] != null)
        {
            finishPos.y = CurCustomer[choiceSa].transform.position.y;
            CurCustomer[choiceSa].transform.position = finishPos;
        }
    }


    public void Read()
    {
        // The save key is "Shop/shop_" plus ShopType; without a save, a fresh model and
        // salespeople are created at the current Lv.
        if (ES2.Exists("Shop/shop_" + ShopType))
        {
            GameData.Instance.LoadTempArray(this, ShopType);
            GameData.Instance.LoadShop(ES2Reader.Create("Shop/shop_" + ShopType), this);
        }
        else
        {
            Creator();
        }
    }

    /// <summary>
    /// 增加顾客到队列，优先增加到第一排，如果有空的队伍则进第一排
    /// </summary>
    /// <param name="customer"></param>
    public void AddQueue(Customer customer)
    {
        bool isAddQueue = false;
        // First pass: the first lane whose front slot is empty takes the customer at slot 0;
        // assigning i = TeamNum ends the loop after one placement.
        for (int i = 0; i < TeamNum; i++)
        {
            if (SalequeueQueueAll[i][0] == null)
            {
                SalequeueQueueAll[i][0] = customer;
                isAddQueue = true;
                customer.ShopQueue[customer.NextShopId] = 0;
                customer.QueueID = i;
                customer.SetEnable(true);
                Vector3 queuePos = customer.GetQueuePos(ShopType, i);
                StartCoroutine(customer.MoveToDestination(queuePos));
                customer.SetStatus(Customer.STATUS_GOTOQUEUEING);
                i = TeamNum;
            }
        }
        if (isAddQueue)
        {
            return;
        }
        // Second pass counts every non-null entry, including customers still walking, unlike
        // ChoiceQueueList, and the strict greater-than keeps the lowest lane index on ties.
        int curLen = 0;
        for (int i = 0; i < SalequeueQueueAll[0].Count; i++)
        {
            if (SalequeueQueueAll[0][i] != null)
            {
                curLen++;
            }
        }
        int teamId = 0;
        for (int j = 0; j < TeamNum; j++)
        {
            int teamlen = 0;
            for (int i = 0; i < SalequeueQueueAll[j].Count; i++)
            {
                if (SalequeueQueueAll[j][i] != null)
                {
                    teamlen++;
                }
            }
            if (curLen > teamlen)
            {
                curLen = teamlen;
                teamId = j;
            }
        }
        // The customer goes into slot index curLen, which relies on lanes being filled from the
        // front; for example, with QueueLen 2 and every lane holding 2, the customer is sent on
        // with RunGotoNext.
        if (curLen < QueueLen)
        {
            customer.ShopQueue[customer.NextShopId] = curLen;
            SalequeueQueueAll[teamId][curLen] = customer;
            customer.QueueID = teamId;
            Vector3 queuePos = customer.GetQueuePos(ShopType, teamId);
            StartCoroutine(customer.MoveToDestination(queuePos));
            customer.SetStatus(Customer.STATUS_GOTOQUEUEING);
        }
        else
        {
            customer.RunGotoNext();
        }
    }

    private void Update()
    {

    }


    /// <summary>
    /// 下一个顾客
    /// </summary>
    public void NextCustomer(int id)
    {
        // id is a salesperson slot; when it is empty, the method only tries to start serving
        // someone.
        Customer customer = CurCustomer[id];
        if (customer == null)
        {
            ChoiceQueueList();
            return;
        }
        customer.IsBuying = 0;

        // Frees the salesperson recorded in the customer's QueueID, which ChoiceQueueList set
        // equal to the serving slot.
        this.Salesperson[customer.QueueID].GetComponent<Salesperson>().Reception = false;
        // 99 is written as this customer's queue position for the shop it just bought from.
        customer.ShopQueue[customer.NextShopId] = 99;
        // The price is read fresh from AreaProfit each sale, so profit changes apply to the next
        // customer served.
        curItemPrice = GameData.Instance.AreaProfit[ShopType];
        customer.Money += curItemPrice;
        customer.MoneyShow = FormatChange.instance.NumberFormatChange(curItemPrice.ToString());
        if (customer.gameObject.activeSelf)
            customer.RunGotoNext();

        // The slot is cleared before ChoiceQueueList runs, so the freed salesperson is found idle
        // and can take the next customer.
        CurCustomer[id] = null;

        ChoiceQueueList();
    }

    /// <summary>
    /// 开始启动
    /// </summary>
    public void StartAddEff()
    {
        // Stopping by name first restarts the timer when the effect is triggered again while
        // already running.
        StopCoroutine("AddEff");
        StartCoroutine("AddEff");
    }

    /// <summary>
    /// 龙卷风特效
    /// </summary>
    /// <returns></returns>
    public IEnumerator AddEff()
    {
        Vector3 p = new Vector3();
        // A spawned effect is kept in Eff and reused afterwards; both branches place it 0.5 below
        // the first salesperson and hide it after ExpressCheckoutCountDown seconds.
        if (Eff != null)
        {
            Eff.gameObject.SetActive(true);
            Eff.transform.position = Salesperson[0].GetComponent<Salesperson>().transform.position;
            p = Eff.transform.position;
            p.y -= 0.5f;
            Eff.transform.position = p;
            yield return new WaitForSeconds(GameData.Instance.ExpressCheckoutCountDown);
            Eff.gameObject.SetActive(false);
            yield return 0;
        }
        else
        {
            // The first use spawns the effect from the pool, parents it to the shop and tilts it
            // -90 degrees on x.
            Eff = VipCarManager.Instance.Spawnpool.Spawn("CFX3_VortexTornado");
            Eff.parent = transform;
            Eff.transform.position = Salesperson[0].GetComponent<Salesperson>().transform.position;
            p = Eff.transform.position;
            p.y -= 0.5f;
            Eff.transform.position = p;
            Eff.transform.eulerAngles = new Vector3(-90, 0, 0);
            yield return new WaitForSeconds(GameData.Instance.ExpressCheckoutCountDown);
            Eff.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called after a rebuild, because Creator replaces the salespeople that the effect was
    /// positioned at.
    /// </summary>
    public void UpdateEffPosition()
    {
        if (Eff != null)
        {
            Eff.transform.position = Salesperson[0].GetComponent<Salesperson>().transform.position;
        }
    }

    /// <summary>
    /// 商铺
    /// </summary>
    public void CreatorShopModel()
    {
        // The prefab path comes from type and level; for example, ShopType 0 at Lv 3 loads
        // "Prefabs/shop/1/1_lvl_3", and the instance is renamed to that relative path.
        shopModel = Instantiate((GameObject)Resources.Load("Prefabs/shop/" + (shopType + 1) + "/" + (shopType + 1) + "_lvl_" + Lv));
        shopModel.name = (shopType + 1) + "/" + (shopType + 1) + "_lvl_" + Lv;
        shopPos = MarketManager.Instance.shopPosChange();
        shopModel.transform.position = shopPos[shopType].transform.position;
        shopModel.transform.parent = this.transform;
    }


    /// <summary>
    /// 创建销售员
    /// </summary>
    public void CreatorSalesPerson()
    {
        //创建之前销售位置
        GameObject allSellerPos = MarketManager.Instance.transform.Find("ShopPosData/SalespersonPos").gameObject;
        // Only the list is cleared; the salespeople are children of shopModel, so they go away
        // when the model is destroyed.
        Salesperson.Clear();
        for (int i = 0; i < SalespersonNum; i++)
        {
            GameObject sp = Instantiate((GameObject)Resources.Load("Prefabs/people/Salesperson"));
            sp.transform.parent = shopModel.transform;
            sp.transform.localPosition = Vector3.zero;
            Vector3 pos = sp.transform.localPosition;
            sp.GetComponent<Salesperson>().Order = i;
            sp.GetComponent<Salesperson>().ShopOrder = shopType;
            sp.GetComponent<Salesperson>().init();
            GameObject shopPos = allSellerPos.transform.Find((ShopType + 1) + "/" + Lv).gameObject;

            // The marker's world position is assigned as a local position under the model, and
            // each salesperson index is spread by PosOffset along z for type 5 and along x for all
            // others.
            pos += shopPos.transform.position;
            if (ShopType == 5)
                pos.z += GameData.Instance.PosOffset[i];
            else
                pos.x += GameData.Instance.PosOffset[i];
            sp.transform.localPosition = pos;
            Salesperson.Add(sp);
        }
        // Serving is delayed one second after the salespeople are created.
        Invoke("FindCustomer", 1f);
    }

    public void FindCustomer()
    {
        // Each idle salesperson triggers one ChoiceQueueList call, and each call fills at most one
        // counter.
        for (int i = 0; i < SalespersonNum; i++)
        {
            if (!Salesperson[i].GetComponent<Salesperson>().Reception)
            {
                ChoiceQueueList();
            }
        }
    }

    /// <summary>
    /// 创建
    /// </summary>
    public void Creator()
    {
        CreatorShopModel();
        CreatorSalesPerson();
    }

    /// <summary>
    /// 设置商圈位置
    /// </summary>
    public void SetPos()
    {
        shopPos = MarketManager.Instance.shopPosChange();
        shopModel.transform.position = shopPos[shopType].transform.position;
    }

    /// <summary>
    /// 升级
    /// </summary>
    public void UpdateLv()
    {
        // At STREETLV_MAX1 nothing is rebuilt.
        if (Lv == MarketManager.Instance.STREETLV_MAX1)
            return;

        // Incremented before Creator so the new model and the salesperson markers load for the new
        // level.
        Lv++;

        Destroy(ShopModel);
        // Both arrays are sized 5, which matches the default TeamNum and SalespersonNum_max.
        float[] progressTimes = new float[5];
        bool[] receptions = new bool[5];

        // Unity's Destroy takes effect at the end of the frame, so the old customers and
        // salespeople can still be read here.
        for (int i = 0; i < CurCustomer.Count; i++)
        {
            if (CurCustomer[i] != null)
            {
                progressTimes[i] = CurCustomer[i].GetSalespersonProgressTime();
            }
        }
        for (int i = 0; i < SalespersonNum; i++)
        {
            receptions[i] = this.Salesperson[i].GetComponent<Salesperson>().Reception;
        }
        // Creator makes new salespeople with default state, so the saved Reception flags and
        // progress times are restored afterwards.
        Creator();
        // Waiting customers move to the new layout's queue spots, and customers still walking get
        // their path recomputed.
        for (int j = 0; j < SalequeueQueueAll.Count; j++)
        {
            List<Customer> cuslist = SalequeueQueueAll[j];
            for (int i = 0; i < cuslist.Count; i++)
            {
                if (cuslist[i] != null)
                {
                    if (cuslist[i].Queueing)
                    {
                        cuslist[i].UpdateMarketQueuePosition();
                    }
                    else
                    {
                        cuslist[i].UpdatePath();
                    }
                }
            }
        }
        for (int i = 0; i < SalespersonNum; i++)
        {
            this.Salesperson[i].GetComponent<Salesperson>().Reception = receptions[i];
        }
        for (int i = 0; i < CurCustomer.Count; i++)
        {
            if (CurCustomer[i] != null)
            {
                CurCustomerResetPos(i);
                CurCustomer[i].ReProgressTime(progressTimes[i]);
            }
        }
        UpdateEffPosition();
    }
}
