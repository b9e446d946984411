/*
 * Shows the current city and, in Start, whether GameData.CanLvCity allows a move, with either the
 * next city's multiplier from MapTimes or the build requirement. NewCity checks the same condition
 * again, hides the panel and leaves the move itself to UI_MainMenu.UpdateCity. Close also advances
 * the city tutorial from step 44.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新城市界面：已建专区数够了才能搬到下一座城市（利润倍数更高）
/// </summary>
public class UI_NewCity : MonoBehaviour
{
    public Text cityText;           //当前城市
    public Text tipText;            //搬迁条件或新城市的利润倍数
    public GameObject canMove;      //能搬迁时的提示

    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        FullScreenMaskManager.Instance.Show(new Color(3 / 255f, 173 / 255f, 156 / 255f, 1f), Color.white);
    }

    void Start()
    {
        if (Teach.Instance.CurTeachStatus == 44)    //新城市教学：打开了新城市界面，收起指着按钮的小手
        {
            UI_Teach.Instance.Close();
        }
        GameData data = GameData.Instance;
        bool can = data.CanLvCity();
        cityText.text = "第" + data.CityCounter + "座城市";
        canMove.SetActive(can);
        // CityCounter indexes MapTimes for the next city, so a counter at or past its length means
        // there is no further city. The tip asks for CityCounter + 3 areas, which is 5 in city 2.
        // That number is only displayed; the real test is CanLvCity.
        if (data.CityCounter >= data.MapTimes.Length)
        {
            tipText.text = "已是最后一座城市";
        }
        else
        {
            tipText.text = can ? "搬到新城市，利润×" + data.MapTimes[data.CityCounter] : "建成" + (data.CityCounter + 3) + "个专区后可以搬迁（已建" + data.CounterNum + "个）";
        }
    }

    /// <summary>
    /// 搬到新城市
    /// </summary>
    public void NewCity()
    {
        if (!GameData.Instance.CanLvCity())
        {
            return;
        }
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.UpdateCity();
        Destroy(gameObject);
    }

    public void Close()
    {
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        if (Teach.Instance.CurTeachStatus == 44)    //新城市教学：看过新城市界面，接着下一步
        {
            Teach.Instance.SetStatus(45, 1);
        }
        // As in UI_Area, touch stays locked after closing except at tutorial steps 34, 40 and 49.
        if (!(Teach.Instance.CurTeachStatus == 49 || Teach.Instance.CurTeachStatus == 34 || Teach.Instance.CurTeachStatus == 40))
        {
            AndroidTouch.Instance.IsCanControol = false;
        }
        UI_MainMenu.Instance.CheckTaskComplete();
        Destroy(gameObject);
    }
}
