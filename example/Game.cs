/*
 * Sets up and runs the game's startup scene. Start clears Host, registers the UIScene builder
 * under the name "UIScene", creates the loadsdk object and steps two frames through Host.Frame.
 * UIScene wires the scene by name lookups. It attaches every data table to the GameData object,
 * attaches each manager to its named object, and fills the position arrays that CheckerManager and
 * TruckManager need. It also creates the camera, the UI manager and the canvas. Points turns
 * numbered child objects into the arrays used for those fields.
 */
using UnityEngine;

// The scenes as Unity would load them: the first scene holds loadsdk, whose Start loads UIScene.
public static class Game
{
    public static void Start()
    {
        Host.Reset();
        // UIScene is passed as a method group, so its objects are built only when that scene name
        // is loaded, not during this call.
        Host.RegisterScene("UIScene", UIScene);
        new GameObject("loadsdk").AddComponent<loadsdk>();
        Host.Frame();
        Host.Frame();
    }

    // UIScene's root scripts: the managers and the data tables; the panels come from views.
    // The scene's layout (positions, parking spaces, lanes) is not written: Find answers it with blank placeholders.
    static void UIScene()
    {
        // Every data table sits on this one object. Teach and GameData are added before the tables
        // and ParkingData; GameData.Start reads Teach.Instance and ParkingData.parkingData and
        // skips each one that is null.
        GameObject data = GameObject.Find("GameData");
        data.AddComponent<Teach>();
        data.AddComponent<GameData>();
        data.AddComponent<FormatChange>();
        data.AddComponent<AreaData>();
        data.AddComponent<AgriculturalProductsData>();
        data.AddComponent<FruitData>();
        data.AddComponent<ButcherData>();
        data.AddComponent<SeafoodData>();
        data.AddComponent<DrinkData>();
        data.AddComponent<CosmeticsData>();
        data.AddComponent<DressData>();
        data.AddComponent<ElectricApplianceData>();
        data.AddComponent<TelephoneData>();
        data.AddComponent<JewelryData>();
        data.AddComponent<VehicleData>();
        data.AddComponent<CashierData>();
        data.AddComponent<ParkingData>();
        data.AddComponent<AdvertisementData>();
        data.AddComponent<MissionsData>();
        GameObject.Find("Sound").AddComponent<Sound>();
        GameObject.Find("FamilyManager").AddComponent<FamilyManager>();
        GameObject.Find("FamilyManager").transform.Find("CarStartPos").position = new Vector3(0, 0, -20); // cars drive in from the road
        GameObject.Find("BusManager").AddComponent<BusManager>();
        GameObject market = GameObject.Find("Market");
        market.AddComponent<MarketManager>();
        market.transform.Find("ShopPosData/ReadyOutMarketPos").position = new Vector3(0, 0, -10); // the exit lies beyond the cashiers: more than 2 s of walking
        market.transform.Find("Parking").gameObject.AddComponent<CheckOutParkingUI>();
        CheckerManager checkers = market.transform.Find("CheckerManager").gameObject.AddComponent<CheckerManager>();
        // Both arrays get eight points, CheckerPos/1 to CheckerPos/8 and CheckerQueuePos/1 to
        // CheckerQueuePos/8, at indices 0 to 7.
        checkers.checkerPos = Points(market, "CheckerManager/CheckerPos", 8);
        checkers.checkerQueuePos = Points(market, "CheckerManager/CheckerQueuePos", 8);
        TruckManager trucks = GameObject.Find("TruckManager").AddComponent<TruckManager>();
        // Sixteen truck points, Pos/1 to Pos/16, land at indices 0 to 15.
        trucks.posArray = Points(trucks.gameObject, "Pos", 16);
        trucks.startPos = trucks.transform.Find("StartPos").gameObject;
        VipCarManager vipCars = GameObject.Find("VipCarManager").AddComponent<VipCarManager>();
        vipCars.TurnACorner = vipCars.transform.Find("TurnACorner").gameObject;
        vipCars.MoveOutOnTheGroundPos = vipCars.transform.Find("MoveOutOnTheGroundPos").gameObject;
        GameObject camera = GameObject.Find("Main Camera");
        // The MainCamera tag is what Unity's Camera.main looks for.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AndroidTouch>();
        // Created with a RectTransform in place of a plain Transform, as UI objects use.
        new GameObject("UICalledManager", typeof(RectTransform)).AddComponent<UICalledManager>();
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<AddUI>();
    }

    /// <summary>
    /// Looks up the children named path/1 to path/n and returns them at indices 0 to n-1, so child
    /// numbering starts at 1 while the array starts at 0.
    /// </summary>
    static GameObject[] Points(GameObject root, string path, int n)
    {
        GameObject[] points = new GameObject[n];
        for (int i = 0; i < n; i++) points[i] = root.transform.Find(path + "/" + (i + 1)).gameObject;
        return points;
    }
}
