/*
 * Offers a random number of extra customers and spawns them when claimed. Start writes the random
 * count into the ExtraNum label, and GetReward1 reads that text back, stores it in extra and
 * passes it to BusManager before CreateBus. NoThanks and GetReward1 share the same teardown: play
 * a sound, reset the open UI id, re-enable touch, hide the mask and destroy the panel.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 额外客户
/// </summary>
public class UI_ExtraCustomer : MonoBehaviour
{
    public static UI_ExtraCustomer instance;
    [HideInInspector]
    public Button bt_nothanks;
    [HideInInspector]
    public Button bt_watchVideo;

    public int extra;

    public Text ExtraNum;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
       bt_nothanks = GameObject.Find("BG/BT_nothanks").GetComponent<Button>();
       bt_watchVideo = GameObject.Find("BG/BT_watchVideo").GetComponent<Button>();
        // The int overload of Random.Range excludes its upper bound, so the label shows a count
        // from 30 to 59.
        ExtraNum.text = UnityEngine.Random.Range(30,60).ToString();
    }
    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen !=2)
        {
            return;
        }
        transform.GetComponent<Image>().enabled=false;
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
    /// 领取额外顾客
    /// </summary>
    public void GetReward1()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // The count travels through the label text, so a non-numeric ExtraNum would make int.Parse
        // throw here, after the mask has already been hidden and before any customers are created.
        extra = int.Parse(ExtraNum.text);

        BusManager.Instance.SetNum(int.Parse(ExtraNum.text));  //生成顾客
        BusManager.Instance.CreateBus();
        GameData.instance.UmengBusNum++;
        SDKManager.Instance.UmengEventSDK(BirdApiScript.ADselectvideo.额外顾客2倍.ToString(), GameData.instance.UmengBusNum.ToString());
        GameData.instance.writeUmengTimes();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 领取额外顾客
    /// </summary>
    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(0);
    }
}
