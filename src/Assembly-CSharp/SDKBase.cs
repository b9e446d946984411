/*
 * Defines the shared contract for the platform SDK wrappers. It holds integer codes for purchases
 * and ads, the platform id and the user id, and the last pay and ad indexes, which subclasses
 * record before a purchase or video and read back when the result arrives. Every hook is an empty
 * virtual method, so a subclass only overrides the calls its platform supports. The platform id is
 * parsed from a digit string, and 0 marks the SDK as not initialized.
 */
using UnityEngine;

public class SDKBase
{
	public const int PAY_60DIAMOND = 0;
	public const int PAY_340DIAMOND = 1;
	public const int PAY_460DIAMOND = 2;
	public const int PAY_770DIAMOND = 3;
	public const int PAY_1200DIAMOND = 4;

	public const int PAY_1700DIAMOND = 5;
	public const int PAY_2700DIAMOND = 6;
	public const int PAY_VIP = 7;
	public const int PAY_BUJI = 8;//购买补箭
	public const int PAY_SHENZHUANG = 9;//购买神装



	public const int PAY_SHENQI = 10;//购买神器
	public const int PAY_ZHONGWUQI = 11;//购买终武器
	public const int PAY_JIQIREN = 12;//购买机器人
	public const int PAY_GUANKAFUHUO = 13;//购买关卡复活
	public const int PAY_YINSEKUANGSHA = 14;//购买银色狂沙

	public const int PAY_HANSHUANG = 15;//购买寒霜
	public const int PAY_QISHI = 16;//购买骑士
	public const int PAY_XINBING = 17;//购买新兵



	public const int LOOKAD_0 = 0;

	public const int LOOKAD_1 = 1;
	public const int LOOKAD_2 = 2;
	public const int LOOKAD_3 = 3;
	public const int LOOKAD_4 = 4;
	public const int LOOKAD_5 = 5;
	public const int LOOKAD_6 = 6;
	public const int LOOKAD_7 = 7;

	/// <summary>
	/// Starts at 1, so CheckIsInitSDK already reports true before any platform id is set.
	/// </summary>
	protected int platformId = 1;//1.android 2.IOS
    private string uid = "";

    public string PLAYFORM_ANDROID = "1";
    public string PLAYFORM_IOS = "2";
    public int adIndex;
    public int payIndex;
	public string pname="";
	public string tempAdType="";
    public int pid;//用于支付标志

    public virtual void Init() { }//登陆之前做初始化

    public virtual void Login(){} //点击登陆
	

    public virtual void Logout(){}//登出调用

	public virtual void SDKMoreGame(){}

    public virtual void SDKExit() { }//退出

    public virtual void SDKShowMoreGame() { }

    public virtual void showAdReward(string payIndex) { }

    public virtual void showInterAd() { }

    public virtual void showBannerAd() { }

    public virtual void closeBannerAd() { }

    public virtual void AdReward() { }
	
    public virtual void Pay(string payIndex) { }

    public int p_goodsId;
    public int p_BuyCount;
    public virtual void PaySuccess(int payIndex) { }
	public virtual void PayFail(int payIndex) { }

    public virtual void ShowToast(string talk) { }

    public virtual void LoginGame(string uid, string sid) { }//loginsdk之后调用

    public virtual void CreateRole(string uid, string sid, string roleId, string roleName){}//创建角色信息调用

    public virtual void UmengSDK(int level) { }

    public virtual void UmengEventSDK(string eventID,string times) { }//友盟统计

    public virtual void BirdSDK(int ID) {  }

    public void SetPlatformId(string platformIdStr)
    {
        // A null, empty or non-digit string leaves the current id unchanged, so a bad callback
        // value cannot reset the platform to 0.
        if (string.IsNullOrEmpty(platformIdStr) || !IsNumber(platformIdStr))
            return;

        platformId = int.Parse(platformIdStr);
    }

    public int GetPlatformId()
    {
        return this.platformId;
    }

    /// <summary>
    /// Only 0 counts as uninitialized. The guarded calls in subclasses return early while the id is
    /// 0.
    /// </summary>
    public bool CheckIsInitSDK() {
        return platformId != 0;
    }

    public string GetUid() {
        return this.uid;
    }

    public void SetUid(string uid) {
        this.uid = uid;
    }

    public  bool IsNumber(string value)
    {
        // Matches digits only, with no sign or spaces. "12" matches and "-1" does not. The pattern
        // also matches an empty string, which is why SetPlatformId checks for empty separately.
        string pattern = @"^\d*$";
        return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
    }

    public int item1_id;
    public int item1_rev_id;
    public int _purchaseID;

}
