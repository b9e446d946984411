/*
 * Opens game UI panels on demand from a single manager that survives scene loads. Awake loads the
 * panel prefabs from Resources and spawns the profit banner under the manager; each Call method
 * then moves the manager under AddUI's canvas and instantiates one prefab as its child, recording
 * it in cloneObj. Setting OpenUIID is the tap-driven path: if touch is allowed, or the tutorial is
 * at step 44, it locks touch and routes the id through Open to a Call method; otherwise a new id
 * is kept for one frame and then dropped by ForgetUnopened if no panel appeared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICalledManager : MonoBehaviour
{
    public static UICalledManager instance;
    /// <summary>
    /// Panel ids assigned to OpenUIID. Open names the non-area ids in its switch; any other id, 3
    /// to 13 included, reaches CallArea as id minus UI_AREA_0, so UI_AREA_0 to UI_AREA_10 become
    /// area indexes 0 to 10.
    /// </summary>
    public const int UI_PARKING = 0;
    public const int UI_OFFICE = 1;
    public const int UI_CHECKER = 2;
    public const int UI_AREA_0 = 3;
    public const int UI_AREA_1 = 4;
    public const int UI_AREA_2 = 5;
    public const int UI_AREA_3 = 6;
    public const int UI_AREA_4 = 7;
    public const int UI_AREA_5 = 8;
    public const int UI_AREA_6 = 9;
    public const int UI_AREA_7 = 10;
    public const int UI_AREA_8 = 11;
    public const int UI_AREA_9 = 12;
    public const int UI_AREA_10 = 13;
    public const int UI_BuyEpicUpdate = 14;
    public const int UI_SETTINGS = 15;
    public const int UI_TASK = 16;
    public const int UI_CallStastistics = 17;
    public const int UI_NEWCITY = 18;
    public const int UI_CallAdvertising = 19;
    public const int UI_CallManager = 20;
    public const int UI_CallExtra_customer = 21;
    public const int UI_CallQuick_checkOut = 22;
    public const int UI_CallFast_customer = 23;
    public const int UI_Advertisement = 24;
    /// <summary>
    /// Prefabs loaded once in Awake; each Call method instantiates a fresh copy every time it runs,
    /// so opening the same panel twice gives two instances.
    /// </summary>
    GameObject AdvertisingPreb;
    GameObject CashierPreb;
    GameObject EpicUpdatePreb;
    GameObject Extra_customerPreb;
    GameObject Fast_customerPreb;
    GameObject AdvertisementPreb;
    GameObject MainMenuPreb;
    GameObject ManagerPreb;
    GameObject OfflinePreb;
    GameObject ParkingPreb;
    GameObject Quick_CheckOutPreb;
    GameObject SettingsPreb;
    GameObject TaskPreb;
    GameObject VIPPreb;
    GameObject AreaPreb;
    GameObject OfficePreb;
    GameObject TeachPreb;
    GameObject LoadPreb;
    GameObject canvas;
    GameObject ProfitBannerPreb;
    /// <summary>
    /// Profit banner instance made in Awake and parented to the manager.
    /// </summary>
    GameObject banner;
    /// <summary>
    /// Latest panel instantiated by a Call method; each such call overwrites it, and ForgetUnopened
    /// compares it to tell whether a panel was opened in the meantime.
    /// </summary>
    GameObject cloneObj;
    GameObject StastisticsPreb;
    GameObject NewCityPreb;
    GameObject FullScreenMaskPreb;
    /// <summary>
    /// -1 means no panel id is held.
    /// </summary>
    int openUIID = -1;
    public static UICalledManager Instance
    {
        get
        {
            // When no manager exists one is created on a new GameObject; AddComponent runs its
            // Awake at once, which sets instance and loads the prefabs, so the assignment after it
            // yields the same component.
            if (instance == null)
            {
                GameObject obj = new GameObject();
                obj.AddComponent<UICalledManager>();
                instance = obj.GetComponent<UICalledManager>();
                instance.name = "UICalledManager";
            }
            return UICalledManager.instance;
        }

        set
        {
            instance = value;
        }
    }

    public int OpenUIID
    {
        get
        {
            return openUIID;
        }

        set
        {
            // The previous id is kept so that repeating the same id while touch is locked starts
            // no second ForgetUnopened.
            int last = openUIID;
            openUIID = value;
            //点中的界面就此打开一次（教学中、界面开着时触屏锁住，自己打开的界面不再打开）
            if (value != -1 && (AndroidTouch.Instance.IsCanControol || Teach.Instance.CurTeachStatus == 44))   //新城市教学第44步：小手指着新城市按钮
            {
                AndroidTouch.Instance.IsCanControol = false;
                Open(value);
            }
            else if (value != -1 && value != last)
            {
                StartCoroutine(ForgetUnopened(value, cloneObj));
            }
        }
    }

    //触屏锁住时点中的界面没有打开：这一帧之后还没有界面自己打开，就不留下编号
    IEnumerator ForgetUnopened(int id, GameObject panel)
    {
        // Waits one frame; comparing with the panel captured at scheduling time lets the check
        // notice that a Call method replaced cloneObj, and a later OpenUIID change is also left
        // alone.
        yield return null;
        if (openUIID == id && cloneObj == panel) openUIID = -1;
    }

    /// <summary>
    /// Maps a panel id to its Call method; within this class it is reached only through the
    /// OpenUIID setter.
    /// </summary>
    void Open(int id)
    {
        switch (id)
        {
            case UI_PARKING: CallParking(); break;
            case UI_OFFICE: CallOffice(); break;
            case UI_CHECKER: CallCashier(); break;
            case UI_BuyEpicUpdate: CallEpicUpdate(); break;
            case UI_SETTINGS: CallSettings(); break;
            case UI_TASK: CallTask(); break;
            case UI_CallStastistics: CallStastistics(); break;
            case UI_NEWCITY: CallNewCity(); break;
            case UI_CallAdvertising: CallAdvertising(); break;
            case UI_CallManager: CallManager(); break;
            case UI_CallExtra_customer: CallExtra_customer(); break;
            case UI_CallQuick_checkOut: CallQuick_checkOut(); break;
            case UI_CallFast_customer: CallFast_customer(); break;
            case UI_Advertisement: CallAdvertisement(); break;
            // Example: id 5 (UI_AREA_2) calls CallArea(2), and CallArea gives the panel id 3.
            default: CallArea(id - UI_AREA_0); break;
        }
    }

    void Awake()
    {
        // Assigning Instance here makes the newest manager the singleton, including one created by
        // the Instance getter.
        Instance = this;
        AdvertisingPreb = Resources.Load<GameObject>("Prefabs/UI/Advertising/UI_Advertising");
        CashierPreb = Resources.Load<GameObject>("Prefabs/UI/Cashier/UI_Cashier");
        EpicUpdatePreb = Resources.Load<GameObject>("Prefabs/UI/EpicUpdate/UI_epicUpdate");
        Extra_customerPreb = Resources.Load<GameObject>("Prefabs/UI/Extra_customer/UI_extra_customer");
        Fast_customerPreb = Resources.Load<GameObject>("Prefabs/UI/Fast_customer/UI_fast_cashier");
        AdvertisementPreb = Resources.Load<GameObject>("Prefabs/UI/OtherAD/UI_OtherAd");
        MainMenuPreb = Resources.Load<GameObject>("Prefabs/UI/MainMenu/UI_mainMenu");
        ManagerPreb = Resources.Load<GameObject>("Prefabs/UI/Manager/UI_manager");
        OfflinePreb = Resources.Load<GameObject>("Prefabs/UI/Offline/UI_offline");
        ParkingPreb = Resources.Load<GameObject>("Prefabs/UI/Parking/UI_Parking");
        Quick_CheckOutPreb = Resources.Load<GameObject>("Prefabs/UI/Quick_checkOut/UI_quick_checkOut");
        SettingsPreb = Resources.Load<GameObject>("Prefabs/UI/Settings/UI_Setting");
        TaskPreb = Resources.Load<GameObject>("Prefabs/UI/Task/UI_task");
        VIPPreb = Resources.Load<GameObject>("Prefabs/UI/VIP/UI_VIP");
        AreaPreb = Resources.Load<GameObject>("Prefabs/UI/Area/UI_Area");
        OfficePreb = Resources.Load<GameObject>("Prefabs/UI/Office/UI_office");
        TeachPreb = Resources.Load<GameObject>("Prefabs/UI/Teach/UI_Teach");
        LoadPreb = Resources.Load<GameObject>("Prefabs/UI/Load/UI_Load");
        StastisticsPreb = Resources.Load<GameObject>("Prefabs/UI/Stastistics/UI_stastistics");

        ProfitBannerPreb = Resources.Load<GameObject>("Prefabs/UI/Image/ProfitBanner");
        NewCityPreb = Resources.Load<GameObject>("Prefabs/UI/NewCity/UI_NewCity");

        FullScreenMaskPreb = Resources.Load<GameObject>("Prefabs/UI/FullScreenMask/FullScreenMask");

        // Keeps the manager, and the banner spawned as its child next, across scene loads.
        DontDestroyOnLoad(gameObject);
        banner = Instantiate(ProfitBannerPreb);
        banner.transform.SetParent(transform);
        banner.transform.localScale = Vector3.one;
    }

    
    // Start is called before the first frame update
    void Start()
    {
    }

    float fixDown = 0;

    #region 所有需要调用UI接口
    /// <summary>
    /// Every panel opener follows this order: attach the manager to AddUI's canvas, reset its
    /// scale, then add the new panel with worldPositionStays false so it keeps the prefab's local
    /// layout under the canvas.
    /// </summary>
    public void CallAdvertising()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(AdvertisingPreb);
        cloneObj.transform.SetParent(transform, false);
        // CheckTaskComplete runs after the panel exists, as in most other openers.
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallCashier()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(CashierPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallEpicUpdate()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(EpicUpdatePreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallExtra_customer()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(Extra_customerPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallFast_customer()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(Fast_customerPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallAdvertisement()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(AdvertisementPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    /// <summary>
    /// Opens the main menu without a click sound or task check. The SetParent here keeps world
    /// values, so scale and position are reset by hand, and the manager itself is moved to the
    /// canvas origin.
    /// </summary>
    public void CallMainMenu()
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(MainMenuPreb);
        cloneObj.transform.SetParent(transform);
        cloneObj.transform.localScale = Vector3.one;
        cloneObj.transform.localPosition = Vector3.zero;
        transform.localPosition = Vector3.zero;


        // The mask is added after the menu, so as the later sibling it draws above it; it is not
        // kept in cloneObj.
        GameObject FullScreenMask = Instantiate(FullScreenMaskPreb);
        FullScreenMask.transform.SetParent(transform);
        FullScreenMask.transform.localScale = Vector3.one;
        FullScreenMask.transform.localPosition = Vector3.zero;
    }

    public void CallManager()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(ManagerPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    /// <summary>
    /// Unlike the openers reached through OpenUIID, this one locks touch itself, as Open has no id
    /// for it; it plays no click sound.
    /// </summary>
    public void CallOffline()
    {

        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(OfflinePreb);
        cloneObj.transform.SetParent(transform, false);
        AndroidTouch.Instance.IsCanControol = false;
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallOffice()
    {

        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(OfficePreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();
        Sound.Instance.PlayAudioByName("2");//Sound
    }

    public void CallStastistics()
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(StastisticsPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();
        Sound.Instance.PlayAudioByName("2");//Sound
    }
    public void CallNewCity()
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(NewCityPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();
        Sound.Instance.PlayAudioByName("2");//Sound
    }
    public void CallParking()
    {

        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(ParkingPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();
        Sound.Instance.PlayAudioByName("2");//Sound
    }

    /// <summary>
    /// Opens the quick checkout panel and plays no click sound.
    /// </summary>
    public void CallQuick_checkOut()
    {

        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(Quick_CheckOutPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallSettings()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(SettingsPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    public void CallTask()
    {
        Sound.Instance.PlayAudioByName("2");//Sound
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(TaskPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();

    }

    /// <summary>
    /// The two enumerators are handed to the panel's UI_VIP component through GetBackCall before
    /// the panel is attached under the manager.
    /// </summary>
    public void CallVIP(IEnumerator cancle, IEnumerator ok)
    {

        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(VIPPreb);
        cloneObj.GetComponent<UI_VIP>().GetBackCall(cancle, ok);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.CheckTaskComplete();
        Sound.Instance.PlayAudioByName("2");//Sound
    }

    /// <summary>
    /// Runs CheckTaskComplete first even when no panel opens; the area panel is opened only once
    /// the tutorial status is at least 8.
    /// </summary>
    public void CallArea(int id)
    {
        UI_MainMenu.Instance.CheckTaskComplete();
        if (Teach.Instance.CurTeachStatus >= 8)
        {
            transform.parent = AddUI.instance.Canvas;
            transform.localScale = Vector3.one;
            cloneObj = Instantiate(AreaPreb);
            cloneObj.transform.SetParent(transform, false);
            // The area index is shifted by one for the panel, so index 0 becomes panel id 1, and
            // id is set before init is called.
            cloneObj.GetComponent<UI_Area>().id = id + 1;
            cloneObj.GetComponent<UI_Area>().init();
            Sound.Instance.PlayAudioByName("2");//Sound
            // At exactly step 8 this tap completes that step: the first shop's silengzhui child is
            // hidden, the teach dialog closes and the status moves to 9.
            if (Teach.Instance.CurTeachStatus == 8)
            {
                MarketManager.Instance.ShopList[0].GetComponent<Shop>().ShopModel.transform.Find("silengzhui").gameObject.SetActive(false);
                Teach.Instance.SetStatus(8, 1);
                UI_Teach.Instance.Close();
                Teach.Instance.SetStatus(9, 1);
            }
        }
    }

    /// <summary>
    /// Shows the tutorial dialog for the given step on a new teach panel; plays no sound.
    /// </summary>
    public void CallTeach(int step)
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(TeachPreb);
        cloneObj.transform.SetParent(transform, false);
        cloneObj.GetComponent<UI_Teach>().ShowDialog(step);
        UI_MainMenu.Instance.CheckTaskComplete();
    }
    #endregion

    /// <summary>
    /// Opens the loading panel with the manager at the canvas origin; neither a sound nor a task
    /// check runs here.
    /// </summary>
    public void CallLoad()
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(LoadPreb);
        cloneObj.transform.SetParent(transform, false);
        cloneObj.transform.localScale = Vector3.one;
    }
}
