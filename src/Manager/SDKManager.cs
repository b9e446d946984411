/// <summary>
/// 
/// SDKManager调SDK方法
/// </summary>
using UnityEngine;

/// <summary>
/// Persists across scenes as the single entry point the game uses for the SDK. Awake registers the
/// instance and Start creates the Android wrapper, sets its platform id to "1" and initializes it,
/// so the SDK only exists after Start. Most wrappers return when the SDK is missing, but the toast,
/// analytics, BirdSDK, PaySuccess and PayFail calls need Start to have run first. The OnSDK methods
/// receive result strings and apply the init and login results. AddResult keeps the latest message
/// for test display.
/// </summary>
public class SDKManager : MonoBehaviour
{
    private static SDKManager _instance;

    public static SDKManager Instance { get => _instance; set => _instance = value; }

    /// <summary>
    /// 请将Kdebug设置为false 才可打包
    /// </summary>
    public static bool bIsTest = true;
    private static string m_showText = " ";

    /// <summary>
    /// Static, so the SDK is shared by every instance and survives a scene change even if a new
    /// manager awakens.
    /// </summary>
    private static SDKBase sdk;



    public int GetPlatformId()
    {
        if (sdk != null)
        {
            AddResult("GetPlatformId: " + sdk.GetPlatformId() + "---");
            return sdk.GetPlatformId();
        }
        return 0;
    }

    public string GetUID()
    {
        if (sdk != null)
        {
            AddResult("GetUID: " + sdk.GetUid() + "---");
            return sdk.GetUid();
        }
        return "";
    }

    void Awake()
    {
        // The last manager to awaken becomes Instance and is kept alive across scene loads.
        _instance = this;
        DontDestroyOnLoad(_instance);
    }

    void Start()
    {
        // The Android wrapper is created no matter which platform the player runs on.
        sdk = new SDKForAndroid();
        sdk.SetPlatformId(sdk.PLAYFORM_ANDROID);

        SDKInit();
    }



    public SDKBase getSDK()
    {
        return sdk;
    }

    #region

    public static void SDKInit()
    {
        if (sdk == null)
            return;

        AddResult("SDKInit");
        sdk.Init();
    }

    public void SDKLogin()
    {
        if (sdk == null)
            return;

        AddResult("SDKLogin");
        sdk.Login();
    }

    public void SDKLogout()
    {
        if (sdk == null)
            return;

        AddResult("SDKLogout");
        sdk.Logout();
    }
	public void SDKMoreGame()
	{
		if (sdk == null)
			return;
		
		AddResult("SDKMoreGame");
		sdk.SDKMoreGame();
	}

    /// <summary>
    /// There is no null check here, so this needs Start to have created the SDK.
    /// </summary>
    public void ShowToast(string talk)
    {
        sdk.ShowToast(talk);
    }

    public void UmengSDK(int level)
    {
        sdk.UmengSDK(level);
    }
    public void UmengEventSDK(string eventID,string times)
    {
        sdk.UmengEventSDK(eventID, times);
    }

    public void BirdSDK(int ID)
    {
        sdk.BirdSDK(ID);
    }

    public void SDKExit()
    {
        if (sdk == null)
            return;

        AddResult("SDKExit");
        sdk.SDKExit();
    }

    public void SDKAD(int id)
    {
        if (sdk == null)
            return;

        // The ad id is stored as a string for showAdReward; for example 3 becomes "3".
        sdk.adIndex = id;
        AddResult("SDKAD");
        sdk.showAdReward(id + "");
    }

    /// <summary>
    /// 游戏SDK 接口回传接口
    /// </summary>
    /// <param name="payIndex"></param>
    public void SDKPay(string payIndex)
    {
        if (sdk == null)
            return;

        AddResult("SDKPay");
        sdk.Pay(payIndex);
    }

    public void SDKLoginGame(string uid, string sid)
    {
        if (sdk == null)
            return;

        AddResult("SDKLoginGame");
        sdk.LoginGame(uid, sid);
    }

    public void SDKCreateRole(string uid, string sid, string roleId, string roleName)
    {
        if (sdk == null)
            return;

        AddResult("SDKCreateRole");
        sdk.CreateRole(uid, sid, roleId, roleName);
    }
    /// <summary>
    /// A non-numeric result keeps the old id. A result of "0" makes CheckIsInitSDK false and blocks
    /// every guarded call.
    /// </summary>
    public void OnSDKInit(string result)
    {
        AddResult(result);
        sdk.SetPlatformId(result);
    }
    public void OnSDKLogin(string result)
    {
        AddResult(result);
        // Expects fields separated by '|' with the uid second. For example "ok|12345" sets the uid
        // to "12345". Without a '|' the uid stays unchanged.
        string[] strs = result.Split('|');
        if (strs != null && strs.Length > 1)
        {
            string uid = strs[1];
            sdk.SetUid(uid);
        }
    }

    public void OnSDKLogout(string result)
    {
        AddResult(result);
    }
    public void OnSDKPay(string result)
    {
        AddResult(result);
    }

    public void OnSDKLoginGame(string result)
    {
        AddResult(result);
    }
    public void OnSDKCreateRole(string result)
    {
        AddResult(result);
    }

	#endregion

	/// <summary>
	/// Only runs when bIsTest is true, and keeps just the newest non-empty message.
	/// </summary>
	static void AddResult(string result)
    {
        if(bIsTest)
        {
            if (!string.IsNullOrEmpty(result))
            {
                m_showText = result;
            }
        }
    }
    //computer 购买成功调用接口
	public void PaySuccess()
	{
        Debug.Log("计费回调::" + sdk.payIndex);
		// Reports the index last stored by Pay or BirdSDK, so a second purchase started before the
		// first callback replaces it.
		sdk.PaySuccess(sdk.payIndex);
	}
	public void PayFail()
	{
		sdk.PayFail(sdk.payIndex);
	}
    public void LookAdSuccess()
    {
    }
}
