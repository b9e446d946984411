/*
 * Shows the fast cashier reward panel and handles its outcomes. Awake publishes the component
 * through the static instance, and Start looks up its two buttons by scene path. NoThanks and
 * GetReward1 both play a sound, reset the open UI id, restore touch control and hide the mask
 * before destroying the panel. GetReward1 also turns on the fast track cashier, updates the main
 * menu and reports a running claim count. GetReward only calls BirdSDK with 2.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 领取快速收银员
/// </summary>
public class FastCahier : MonoBehaviour
{
    public static FastCahier instance;
    [HideInInspector]
    public Button bt_nothanks;
    [HideInInspector]
    public Button bt_watchVideo;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
       bt_nothanks = GameObject.Find("BG/BT_nothanks").GetComponent<Button>();
       bt_watchVideo = GameObject.Find("BG/BT_watchVideo").GetComponent<Button>();
    }
    public void OnEnable()
    {
        // Unity runs OnEnable before Start, so the buttons are not assigned yet here; for any
        // IsFullScreen value but 2 the panel keeps its own Image and no mask is shown.
        if (MarketManager.Instance.IsFullScreen !=2)
        {
            return;
        }
        transform.GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f), new Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f));
    }
    /// <summary>
    /// 不需要
    /// </summary>
    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(this.gameObject);

    }
    /// <summary>
    /// 领取
    /// </summary>
    public void GetReward1()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
       
        GameData.Instance.FastTrackCashierIsTrue();
        UI_MainMenu.Instance.SetFastTrackCashierGoA();
        GameData.instance.UmengFastCashierNum++;
        SDKManager.Instance.UmengEventSDK(BirdApiScript.ADselectvideo.快速结账.ToString(), GameData.instance.UmengFastCashierNum.ToString());
        GameData.instance.writeUmengTimes();
        Destroy(this.gameObject);
    }
    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(2);
    }
}
