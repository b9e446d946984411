/*
 * Holds the supermarket's scene references and its eleven product areas, and resets everything for
 * a move to a new city. Awake publishes the instance, looks up fixed child objects, measures the
 * screen and instantiates one Area prefab per area into ShopList. Start then calls Read on the
 * areas already open, which needs GameData.Instance set by GameData's Awake. Other code asks for
 * walking points by child path, and setting WaitTime schedules one navigation-graph rescan.
 * updateCity resets GameData, every area and every manager, reopens area 0 and saves.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 超市：各专区店铺、顾客行走的位置点、屏幕和教学标记
/// 场景中的位置点都是本物体下的子物体：
/// ShopPosData/ShopPos/专区号、ShopPosData/ChoicePoint/专区号、ShopPosData/ReadyGoCheck、ShopPosData/ReadyOutMarketPos、
/// PedestrianCrossing/序号（地面停车场的斑马线）、PedestrianCrossing2/序号（立体停车场的斑马线）、Parking、EffectManager
/// </summary>
public class MarketManager : MonoBehaviour
{
    private static MarketManager instance;
    /// <summary>
    /// 专区数
    /// </summary>
    private const int SHOP_NUM = 11;
    /// <summary>
    /// 店面等级上限
    /// </summary>
    public int STREETLV_MAX1 = 9;
    /// <summary>
    /// 停车场等级上限
    /// </summary>
    public int PARKINGLV_MAX1 = 19;
    /// <summary>
    /// 各专区（Area_0 … Area_10），每个挂着Shop
    /// </summary>
    public List<GameObject> ShopList = new List<GameObject>();
    /// <summary>
    /// 正在超市里购物的顾客
    /// </summary>
    public List<GameObject> CustomerNum = new List<GameObject>();
    /// <summary>
    /// 特效的父物体
    /// </summary>
    public Transform EffectManager;
    /// <summary>
    /// 停车场
    /// </summary>
    public GameObject Parking;
    /// <summary>
    /// 结账前的集合点
    /// </summary>
    public GameObject ReadyGoCheck;
    /// <summary>
    /// 结完账出超市的位置
    /// </summary>
    public GameObject ReadyOutMarketPos;
    /// <summary>
    /// 当前宽度下界面设计的屏幕高度（16:9）
    /// </summary>
    public float FixScreenHeigit;
    /// <summary>
    /// 2=比16:9更长的全面屏 0=普通屏
    /// </summary>
    public int IsFullScreen;
    /// <summary>
    /// 事件是否已开启
    /// </summary>
    public int IsStartEvent = 0;
    /// <summary>
    /// 新城市教学是否进行中
    /// </summary>
    public int IsStartNewCityTeach = 0;
    /// <summary>
    /// 新收银台摆好后再刷新寻路的等待时间
    /// </summary>
    public float WaitTime = 0;

    public static MarketManager Instance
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

    void Awake()
    {
        Instance = this;
        EffectManager = transform.Find("EffectManager");
        Parking = transform.Find("Parking").gameObject;
        ReadyGoCheck = transform.Find("ShopPosData/ReadyGoCheck").gameObject;
        ReadyOutMarketPos = transform.Find("ShopPosData/ReadyOutMarketPos").gameObject;
        // Height a 16:9 portrait layout would have at this width: 1080 pixels wide gives 1920.
        FixScreenHeigit = Screen.width * 16f / 9f;
        // Only screens taller than 16:9 give 2: 1080×2340 is about 2.17, above 1.78; an exact
        // 1080×1920 is not greater and gives 0.
        IsFullScreen = (float)Screen.height / Screen.width > 16f / 9f ? 2 : 0;

        GameObject prefab = Resources.Load<GameObject>("Prefabs/shop/Area");
        for (int i = 0; i < SHOP_NUM; i++)
        {
            // ShopList index, the name Area_i and ShopType all equal i, so ShopList[i] is the area
            // of type i.
            GameObject area = Instantiate(prefab);
            area.name = "Area_" + i;
            area.transform.parent = transform;
            area.GetComponent<Shop>().ShopType = i;
            area.GetComponent<Shop>().InitShop();
            ShopList.Add(area);
        }
    }

    void Start()
    {
        CreatorShops();
    }

    /// <summary>
    /// 建好已开放的专区（0 … CurMarketlv）
    /// </summary>
    void CreatorShops()
    {
        // The bound is inclusive: CurMarketlv is CounterNum - 1, so CounterNum 3 opens areas 0, 1
        // and 2.
        for (int i = 0; i <= GameData.Instance.CurMarketlv; i++)
        {
            ShopList[i].GetComponent<Shop>().Read();
        }
    }

    void Update()
    {
        // One-shot timer: setting WaitTime to 0.5 rescans once about half a second later; at zero
        // or below, nothing happens.
        if (WaitTime > 0)
        {
            WaitTime -= Time.deltaTime;
            if (WaitTime <= 0)
            {
                UpdateNavMesh();
            }
        }
    }

    /// <summary>
    /// 停车场的斑马线位置点
    /// </summary>
    /// <param name="index">每排车位3个点：排号*3 + 0…2</param>
    /// <param name="isParkingBuilding">是否立体停车场（第49个车位起）</param>
    public GameObject PedestrianCrossing(int index, bool isParkingBuilding)
    {
        // Row r's three points are children 3r, 3r+1 and 3r+2; row 2's middle point is child 7.
        return transform.Find((isParkingBuilding ? "PedestrianCrossing2/" : "PedestrianCrossing/") + index).gameObject;
    }

    /// <summary>
    /// 顾客决定是否进入专区时站的位置
    /// </summary>
    public GameObject ChoicePoint(int shopId)
    {
        // Children are numbered from 1, so area 0 uses ChoicePoint/1.
        return transform.Find("ShopPosData/ChoicePoint/" + (shopId + 1)).gameObject;
    }

    /// <summary>
    /// 各专区店铺的位置
    /// </summary>
    public GameObject[] shopPosChange()
    {
        // Builds a new array on every call; entry i is child ShopPosData/ShopPos/(i+1).
        GameObject[] shopPos = new GameObject[SHOP_NUM];
        for (int i = 0; i < SHOP_NUM; i++)
        {
            shopPos[i] = transform.Find("ShopPosData/ShopPos/" + (i + 1)).gameObject;
        }
        return shopPos;
    }

    /// <summary>
    /// 超市里正在购物的人数
    /// </summary>
    public int MarketCustomerNum()
    {
        return CustomerNum.Count;
    }

    /// <summary>
    /// 停车场升一级
    /// </summary>
    public void updateParking()
    {
        // The grade is raised first so ShowSpaceNum runs against the new grade.
        ParkingData.parkingData.currentGrade++;
        ParkingData.parkingData.ShowSpaceNum();
    }

    /// <summary>
    /// 刷新寻路网格
    /// </summary>
    public void UpdateNavMesh()
    {
        // Rebuilds the graphs of the active A* Pathfinding instance; called when WaitTime runs out
        // and during updateCity.
        AstarPath.active.Scan();
    }

    /// <summary>
    /// 搬到新城市：清空专区、顾客、车辆、收银员，按新城市的数据重建
    /// 城市数+1（利润倍数 MapTimes 升一档），商品等级、专区、停车场和现金从头开始，存档后开始新城市教学
    /// </summary>
    public void updateCity()
    {
        GameData data = GameData.Instance;
        // Only current progress is reset; itemCurrentLevel1 and CounterNum1 keep their highest
        // values. CounterNum 1 makes CurMarketlv 0, so CreatorShops below reopens only area 0.
        data.CityCounter++;
        data.CounterNum = 1;
        data.Cash = 100;    //与新开局相同的现金
        for (int i = 0; i < SHOP_NUM; i++)
        {
            // The level is reset before InitBaseCost so the price returns to the base; area 0 goes
            // back to 4.00.
            data.itemCurrentLevel[i] = 1;
            data.InitBaseCost(i);
            if (ES2.Exists("Shop/shop_" + i))   //旧城市的店面等级不再读回
            {
                ES2.Delete("Shop/shop_" + i);
            }
        }
        // Set directly on ParkingData; WriteAll at the end copies this grade into the save.
        ParkingData.parkingData.currentGrade = 1;
        for (int i = 0; i < ShopList.Count; i++)
        {
            // Each area is stopped before its model is destroyed and it is reinitialized at level
            // 1, so no coroutine or Invoke from the old city keeps running on it.
            Shop shop = ShopList[i].GetComponent<Shop>();
            shop.AllClear();
            shop.StopAllCoroutines();
            shop.CancelInvoke();
            if (shop.ShopModel != null)
            {
                Destroy(shop.ShopModel);
            }
            shop.Lv = 1;
            shop.InitShop();
        }
        // Shoppers and every manager's vehicles and people are cleared before any area is rebuilt.
        CustomerNum.Clear();
        FamilyManager.Instance.AllClear();
        BusManager.Instance.AllClear();
        CheckerManager.Instance.AllClear();
        TruckManager.Instance.AllClear();
        VipCarManager.Instance.AllClear();

        CreatorShops();
        // The rescan follows the rebuild so the navigation graph matches the new layout.
        UpdateNavMesh();

        //教学里开过的卡车、VIP车、车队重新开
        if (Teach.Instance.CurTeachStatus > 6)
        {
            // Each stream restarts only when the tutorial step is past its threshold: above 6 for
            // families, above 29 for trucks, above 33 for VIP cars.
            FamilyManager.Instance.CreatorFamily();
        }
        if (Teach.Instance.CurTeachStatus > 29)
        {
            TruckManager.Instance.AddTruckRepeat();
        }
        if (Teach.Instance.CurTeachStatus > 33)
        {
            VipCarManager.Instance.VipCarGo();
        }

        //主界面的事件已停，新城市教学结束时重新开启
        IsStartEvent = 0;
        IsStartNewCityTeach = 1;
        AndroidTouch.Instance.IsCanControol = false;
        // SetStatus runs before WriteAll, which reads Teach.Instance.CurTeachStatus into the save.
        Teach.Instance.SetStatus(40, 1);
        data.WriteAll();
    }
}
