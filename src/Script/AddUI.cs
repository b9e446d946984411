/*
 * Sets up the UI canvas at scene start: it opens the main menu, then resumes from the saved
 * tutorial step. Past 29, trucks repeat; past 33, events and the VIP car start. Steps 34, 40 and
 * 49 free input and may show offline earnings. Any other step locks input and replays the tutorial
 * from there.
 */
using UnityEngine;

/// <summary>
/// UIScene 的 UI 画布：所有界面都挂在它下面。开场打开主界面，新玩家开始教学，
/// 老玩家接着教学，教学过了就开启事件、VIP车和卡车，离线久了弹出离线收益
/// </summary>
public class AddUI : MonoBehaviour
{
    public static AddUI instance;
    public Transform Canvas;

    void Awake()
    {
        instance = this;
        Canvas = transform;
    }

    void Start()
    {
        UICalledManager.Instance.CallMainMenu();

        int status = Teach.Instance.CurTeachStatus;
        if (status > 29)    //教学里已经开了卡车
        {
            TruckManager.Instance.AddTruckRepeat();
        }
        if (status > 33)    //主线教学结束：事件和VIP车
        {
            UI_MainMenu.Instance.TeachIsOver = true;
            VipCarManager.Instance.VipCarGo();
            UI_MainMenu.Instance.StartEvent();
            if (GameData.Instance.FirstOpenAd == 1)
            {
                UI_MainMenu.Instance.StartEvent4();
            }
        }

        if (status == 34 || status == 40 || status == 49)
        {
            AndroidTouch.Instance.IsCanControol = true;
            if (GameData.Instance.TimeDifference > 0)
            {
                UICalledManager.Instance.CallOffline();
            }
        }
        else
        {
            //新游戏从第0步开始，老玩家接着上次的步骤：点击的步骤从前面那句对话重来（它的确定键放出箭头和卡车），
            //停在界面里的步骤重新打开那个界面，第2~5步的对话由第一位顾客带出
            AndroidTouch.Instance.IsCanControol = false;
            // Example: a save at 28 drops to 27, which then falls in 24–27 and adds a truck. A
            // save at 14 drops to 13, so the parking screen (15–20) is not reopened.
            if (status == 8 || status == 14 || status == 23 || status == 28) status--;
            if (status > 23 && status < 28) TruckManager.Instance.AddTruck();
            UICalledManager ui = UICalledManager.Instance;
            if (status >= 9 && status <= 11) { ui.OpenUIID = UICalledManager.UI_AREA_0; ui.CallArea(0); }
            if (status >= 15 && status <= 20) { ui.OpenUIID = UICalledManager.UI_PARKING; ui.CallParking(); }
            if (status == 25) { ui.OpenUIID = UICalledManager.UI_CHECKER; ui.CallCashier(); }
            // Steps 2–5 pass 0 as the second argument and every other step passes 1.
            Teach.Instance.SetStatus(status, status >= 2 && status <= 5 ? 0 : 1);
        }
    }
}
