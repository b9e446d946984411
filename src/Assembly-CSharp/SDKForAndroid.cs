/*
 * Forwards SDK calls from Unity to Java methods of the same names on the current Android activity.
 * Most entry points first check CheckIsInitSDK and then switch on platformId, but each switch has
 * only a default branch, so every non-zero id takes the same path. Pay, showAdReward and BirdSDK
 * record the numeric index before calling into Java, so that PaySuccess, reached later through
 * SDKManager, knows which reward to grant. PaySuccess always adds cash first, then hands codes 0
 * to 6 to the matching reward screen.
 */
using UnityEngine;
using System;

public class SDKForAndroid : SDKBase
{
    /// <summary>
    /// The Unity activity that all Java calls are made on. It is set once in the constructor.
    /// </summary>
    private AndroidJavaObject jo;
    private AndroidJavaObject jc;
    public SDKForAndroid()
    {
        // Reads the static currentActivity field of UnityPlayer, so this class only works inside
        // an Android player.
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// Does nothing when there is no activity. Any exception from the Java bridge is logged as a
    /// warning and swallowed, so a missing Java method never stops the game code that called it.
    /// </summary>
    void Call(string funcName, params object[] args)
    {
        try
        {
            if (jo != null)
            {
                jo.Call(funcName, args);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.Message);
        }
    }

    public override void Init()
    {
    }

    public override void Login() {

        if (!CheckIsInitSDK())
            return;


        switch (platformId)
        {
            default:
                Call("login");
                break;
        }
    }

    public override void Logout() {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            default:
                Call("SDKLogout");
                break;
        }
    }

    public override void Pay(string payIndex) {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            default:
                {
                    // The string is parsed before the Java call, so a non-numeric index throws
                    // here and the Java pay method never runs. The parsed value is kept in
                    // payIndex for the later success callback.
                    int p = int.Parse(payIndex);
                    this.payIndex = p;
                    Call("pay", payIndex);
                }
                break;
        }
    }

    public override void showAdReward(string payIndex) {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            default:
                {
                    int p = int.Parse(payIndex);
                    // adIndex is set here even though SDKManager.SDKAD has already set it, so
                    // calls that skip the manager still record it.
                    adIndex = p;
                    Call("showVideoAd", payIndex);
                }
                break;
        }
    }
    /// <summary>
    /// Unlike the guarded calls, the ad and toast calls run even when platformId is 0.
    /// </summary>
    public override void showInterAd()
    {
        Call("showInterAd");
    }

	public override void showBannerAd()
	{
		Call("showBannerAd");
	}
	public override void closeBannerAd()
	{
		Call("closeBannerAd");
	}

	public override void SDKMoreGame()
	{
		if (!CheckIsInitSDK()) return;
		
		switch (platformId)
		{
		default:
		{
			Call("moreGame");
		}
			break;
		}
	}

    public override void ShowToast(string talk)
    {
        Call("ShowToast", talk);
    }

    public override void UmengSDK(int level)
    {
        // The level is sent as a string, for example 5 becomes "5".
        Call("UmengSDK", level + "");
    }
    public override void UmengEventSDK(string eventID,string times)
    {
        Debug.Log("C#进入统计");
        Call("UmengEventSDK", eventID, times);
        Debug.Log("C#调用android统计成功");
    }

	public override void PaySuccess(int payIndex)
	{
		// Cash from one FixProfitPerMin is added for every index, so a code outside 0 to 6 still
		// grants the cash but opens no reward.
		GameData.Instance.Addcash1(GameData.Instance.FixProfitPerMin());
		switch (payIndex)
		{
			case 0:
				{
					UI_ExtraCustomer.instance.GetReward1();
				}
				break;
			case 1:
				{
					UI_Quick_checkOut.instance.WatchVideo1();
				}
				break;
			case 2:
				{
					FastCahier.instance.GetReward1();
				}
				break;
			case 3:
				{
					UI_VIP.instance.GetReward1();
				}
				break;
			case 4:
				{
					UIAdvertising.instance.VideoClick1();
				}
				break;
			case 5:
				{
					UI_OtherAdvertise.instance.GetReward1();
				}
				break;
			case 6:
				{
					UI_Offline.instance.GetTwoTimesProfit1();
				}
				break;
		}
	}
   

    public override void SDKExit()
    {
        Debug.Log("SDKExit?:::"+CheckIsInitSDK());
        if (!CheckIsInitSDK())
            return;

        switch (platformId)
        {
            default:
                {
					Call("exit");
                }
                break;
        }
    }

    public override void BirdSDK(int ID)
    {
        // Stores the id as payIndex so that SDKManager.PaySuccess later passes this same id to
        // PaySuccess.
        this.payIndex = ID;
        Call("AD", ID);
    }

    public override void SDKShowMoreGame()
    {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            default:
                {
                    Call("showMoreGame");
                }
                break;
        }
	}

    public override void LoginGame(string uid, string sid) {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            default:
                Call("SDKLoginGame",uid, sid);
                break;
        }
    }

    public override void CreateRole(string uid, string sid, string roleId, string roleName) {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            default:
                Call("SDKCreateRole", uid, sid, roleId, roleName);
                break;
        }
	}
}
