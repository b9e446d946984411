/*
 * Stands in for a real SDK on desktop. Every purchase or ad-id call succeeds at once and in the
 * same call: Pay and BirdSDK go straight to PaySuccess, which grants the same cash and per-code
 * rewards as the Android version. Reward videos and toasts only write to the log, and exit quits
 * the application.
 */
using UnityEngine;

public class SDKForDestop : SDKBase
{
    public SDKForDestop()
    {

    }
    public override void Init()
    {
    }

    /// <summary>
    /// 登录sdk
    /// </summary>
    public override void Login()
    {
    }

    /// <summary>
    /// 登出sdk
    /// </summary>
    public override void Logout()
    {
    }
    public override void BirdSDK(int ID)
    {
        this.payIndex = ID;
		PaySuccess(ID);
    }
    public override void Pay(string payIndex)
    {
        Debug.Log("Pay(string payIndex)");
        // int.Parse throws on a non-numeric index before any reward is granted.
        PaySuccess(int.Parse(payIndex));
    }


    /// <summary>
    /// 付款成功
    /// </summary>
    /// <param name="payIndex"></param>
    public override void PaySuccess(int payIndex)
    {
		// The cash is added before the switch, so any index, even one without a case, still earns
		// it.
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
	
	public override void showAdReward(string payIndex)
    {
        // Only logs. No reward is granted for a video on desktop.
        Debug.Log("showAdReward(string payIndex)::"+ payIndex);
    }

    public override void ShowToast(string talk)
    {
        Debug.Log(talk);
    }

    public override void SDKMoreGame()
    {
    }

    public override void SDKExit()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }

    public override void SDKShowMoreGame()
    {
    }

    public override void LoginGame(string uid, string sid)
    {
    }

    public override void CreateRole(string uid, string sid, string roleId, string roleName)
    {
    }
}
