/*
 * Shows the remaining doubled-income time and grants more of it when a rewarded video finishes.
 * VideoClick asks SDKManager to play a video. VideoClick1 is the completion path: it sets the ad
 * multiplier, adds four hours to UI_MainMenu's timer, saves both through GameData and closes.
 * Update redraws the remaining time every frame from that same timer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 看视频收益翻倍
/// </summary>
public class UIAdvertising : MonoBehaviour
{
    public static UIAdvertising instance;
    public Text timeText;           //剩余的翻倍时间
    const float VideoTime = 4 * 3600; //每看一次视频翻倍4小时

    void Awake()
    {
        instance = this;
    }

    public void OnEnable()
    {
        // Only in full-screen mode 2 is this panel's own background image hidden and the shared
        // mask drawn in its place.
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        transform.GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(0x16 / 255f, 0x14 / 255f, 0x14 / 255f, 0x6b / 255f), new Color(0x16 / 255f, 0x14 / 255f, 0x14 / 255f, 0x6b / 255f));
    }

    void Update()
    {
        int time = (int)UI_MainMenu.Instance.time;
        // Minutes are the remainder within the hour: 5430 seconds shows 01小时30分钟.
        timeText.text = string.Format("{0:D2}小时{1:D2}分钟", time / 3600, time % 3600 / 60);
    }

    /// <summary>
    /// 看视频
    /// </summary>
    public void VideoClick()
    {
        SDKManager.Instance.BirdSDK(4);
    }

    /// <summary>
    /// 视频看完：收益翻倍，时间累加
    /// </summary>
    public void VideoClick1()
    {
        Sound.Instance.PlayAudioByName("8");
        GameData.Instance.adTimes = 2;
        GameData.Instance.WriteAdTimes();
        // Time accumulates, so watching again with 1 hour left gives 5 hours. The total is then
        // copied into GameData before WriteADtime saves it.
        UI_MainMenu.Instance.time += VideoTime;
        UI_MainMenu.Instance.count = 0;
        GameData.Instance.AdDurantionTime = UI_MainMenu.Instance.time;
        GameData.Instance.WriteADtime();
        UI_MainMenu.Instance.dontHaveAd.SetActive(false);
        UI_MainMenu.Instance.haveAd.SetActive(!GameData.Instance.IsOPPO);
        UI_MainMenu.Instance.AdState();
        Close();
    }

    public void Close()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.CheckTaskComplete();
        Destroy(gameObject);
    }
}
