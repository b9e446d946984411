/*
 * Offers a faster checkout. NoThanks just closes the panel, and WatchVideo hands off to
 * SDKManager.BirdSDK(1). WatchVideo1 turns on express checkout in the main menu and GameData, logs
 * the use count, then closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Quick_checkOut: MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points to the most recently awakened panel.
    /// </summary>
    public static UI_Quick_checkOut instance;
    public Text durantionTime;
    public Button noThanks;
    public Button watchVideo;
    public float rewardTime;
    void Awake()
    {
        instance = this;
    }

    public void OnEnable()
    {
        // Only in full-screen mode 2 is the panel's own Image hidden and the tinted mask shown
        // instead.
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        transform.GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(0x16/255f, 0x14/255f, 0x14/255f, 0x6b/255f), new Color(0x16/255f, 0x14/255f, 0x14/255f, 0x6b/255f));
    }
    /// <summary>
    /// 否定
    /// </summary>
    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }
    /// <summary>
    /// 鸟盟视频 1/2
    /// </summary>
    public void WatchVideo1()
    {
        Sound.Instance.PlayAudioByName("8");
        // The frame time times 120; a frame time of 0.02 s gives 2.4.
        rewardTime = Time.deltaTime * 60 * 2f;

        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        
        UI_MainMenu.Instance.SetExpressCheckOutGoA();
        GameData.Instance.ExpressCheckoutIsTrue();
        #region 数据统计
        // The use count is raised, sent as a string under event id 1, then saved.
        GameData.instance.UmengCheckOutNum++;
        SDKManager.Instance.UmengEventSDK("1", "" + GameData.instance.UmengCheckOutNum);
        GameData.instance.writeUmengTimes();
        #endregion
        Destroy(gameObject);
    }

    public void WatchVideo() {
        SDKManager.Instance.BirdSDK(1);
    }
}
