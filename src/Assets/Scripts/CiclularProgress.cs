/*
 * Animates a radial countdown on a child sprite's material and, once it completes, hands the
 * customer on. Awake must run first, since it caches the material that the RadialProgress
 * coroutine writes to each frame. The coroutine raises ProgressTime from 0 to 1, then updates
 * tutorial state and hides the parent object. Salesperson runs then count a served customer for
 * the shop area, check task milestones, save the counts and ask that shop for its next customer.
 * Cashier runs advance the cashier's queue instead and play a sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CiclularProgress : MonoBehaviour {
    /// <summary>
    /// 是否正在进行命令
    /// </summary>
    private bool isProgressIng = false;
    /// <summary>
    /// Runs from 0 to 1 during RadialProgress and is reset to 0 at the end, so the next run starts
    /// from empty.
    /// </summary>
    private float progressTime = 0;
    private int shopOrder = 0;
    private int order = 0;
    /// <summary>
    /// 0 lets the ExpressCheckout speed override apply and 1 lets the FastTrackCashier override
    /// apply; any other value keeps the rate derived from time.
    /// </summary>
    public int shopOrCheck = 0;
    private int cashierID = -1;
    private Transform scattersMoneyChecker;
    private string moneyShow;
    private Material material;

    /// <summary>
    /// 是否正在进行命令
    /// </summary>
    public bool IsProgressIng {
        get {
            return isProgressIng;
        }

        set {
            isProgressIng = value;
        }
    }

    public int Order {
        get {
            return order;
        }

        set {
            order = value;
        }
    }

    public int ShopOrder {
        get {
            return shopOrder;
        }

        set {
            shopOrder = value;
        }
    }

    public float ProgressTime {
        get {
            return progressTime;
        }

        set {
            progressTime = value;
        }
    }

    public int CashierID {
        get {
            return cashierID;
        }

        set {
            cashierID = value;
        }
    }

    public string MoneyShow {
        get {
            return moneyShow;
        }

        set {
            moneyShow = value;
        }
    }

    // Use this for initialization
    void Awake () {
        // Requires a child named progress360 that has a SpriteRenderer.
        material = transform.Find("progress360").gameObject.GetComponent<SpriteRenderer>().material;
    }

    public IEnumerator RadialProgress(float time, bool isSalesperson)
    {
        // Progress per second: time 2 gives rate 0.5, so ProgressTime reaches 1 after about 2
        // seconds of frames.
        float rate = 1 / time;

        while (this.ProgressTime < 1)
        {
            // The overrides are rechecked every frame, so switching a flag mid-run changes the
            // speed from then on.
            if (0 == this.shopOrCheck && GameData.Instance.ExpressCheckout)
            {
                rate = 1 / GameData.Instance.FastSettlement;
            }

            if(1 == this.shopOrCheck && GameData.Instance.FastTrackCashier)
            {
                rate = 1 / GameData.Instance.FastTrackCashierTime;
            }

            this.ProgressTime += Time.deltaTime * rate;
            // _Angle falls from 360 at the start to 0 as ProgressTime reaches 1.
            material.SetFloat("_Angle", (1 - this.ProgressTime) * 360);
            yield return 0;
        }

        if(Teach.Instance.CurTeachStatus == 3 || Teach.Instance.CurTeachStatus == 4)
        {
            if(Teach.Instance.GetStatus(Teach.Instance.CurTeachStatus) == 1) {
                UI_Teach.Instance.Close();
            }
        }

        if (Teach.Instance.CurTeachStatus == 5)
        {
            Teach.Instance.SetStatus(Teach.Instance.CurTeachStatus, 1);
            AndroidTouch.Instance.SetTransform(null);
        }

        this.ProgressTime = 0;
        gameObject.transform.parent.gameObject.SetActive(false);

        if (isSalesperson)
        {
            GameData.Instance.AreaServerdNum[ShopOrder]++;
            // Each milestone fires only when the area's count equals the threshold exactly and
            // completeCount matches, e.g. area 0 reaching 20 while completeCount is 1.
            if (GameData.Instance.AreaServerdNum[0] == 20 && GameData.instance.completeCount == 1)
            {
                UI_MainMenu.Instance.CheckTaskComplete();
            }
            if (GameData.Instance.AreaServerdNum[0] == 500 && GameData.instance.completeCount == 10)
            {
                UI_MainMenu.Instance.CheckTaskComplete();
            }
            if (GameData.Instance.AreaServerdNum[1] == 50 && GameData.instance.completeCount == 8)
            {
                UI_MainMenu.Instance.CheckTaskComplete();
            }

            if (GameData.Instance.AreaServerdNum[3] == 250 && GameData.instance.completeCount == 21)
            {
                UI_MainMenu.Instance.CheckTaskComplete();
            }

            if (GameData.Instance.AreaServerdNum[8] == 250 && GameData.instance.completeCount == 30)
            {
                UI_MainMenu.Instance.CheckTaskComplete();
            }

            // Counts are saved before the shop moves on to its next customer.
            GameData.Instance.WriteAreaServerdNum();
            MarketManager.Instance.ShopList[ShopOrder].GetComponent<Shop>().NextCustomer(Order);
        }
        else
        {
            CheckerManager.Instance.NextCustomer(cashierID);
            // 吸金效果音
            Sound.Instance.PlayAudioByName("3");
        }
    }
}
