/*
 * One serving spot in a shop. init marks it idle with the progress ring hidden. InitQuadSlide and
 * ReInitQuadSlide start the CiclularProgress coroutine for this salesperson's Order and ShopOrder.
 * The serving time is FastSettlement while ExpressCheckout is on, otherwise the shop's entry in
 * GameData.ServeSeconds.
 */
using UnityEngine;

/// <summary>
/// 销售员：接待店铺队列中的顾客，进度圈走完后由店铺结算并叫下一位
/// </summary>
public class Salesperson : MonoBehaviour
{
    public GameObject quadSlide;
    public CiclularProgress progress;
    private bool reception;
    private int order;
    private int shopOrder;

    /// <summary>
    /// 是否正在接待
    /// </summary>
    public bool Reception
    {
        get
        {
            return reception;
        }

        set
        {
            reception = value;
        }
    }

    /// <summary>
    /// 店内第几个销售员
    /// </summary>
    public int Order
    {
        get
        {
            return order;
        }

        set
        {
            order = value;
        }
    }

    /// <summary>
    /// 所属店铺
    /// </summary>
    public int ShopOrder
    {
        get
        {
            return shopOrder;
        }

        set
        {
            shopOrder = value;
        }
    }

    /// <summary>
    /// 新建时空闲，不显示进度圈
    /// </summary>
    public void init()
    {
        Reception = false;
        quadSlide.SetActive(false);
    }

    /// <summary>
    /// 开始接待
    /// </summary>
    public void InitQuadSlide()
    {
        ReInitQuadSlide(0f);

        // Starting a service during tutorial step 3 sets that step's status to 1.
        if (Teach.Instance.CurTeachStatus == 3)
        {
            Teach.Instance.SetStatus(Teach.Instance.CurTeachStatus, 1);
        }
    }

    /// <summary>
    /// 从已走的进度接着接待（店铺升级后）
    /// </summary>
    public void ReInitQuadSlide(float time)
    {
        quadSlide.SetActive(true);
        // Passing the value from GetProgressTime resumes the ring where it was. InitQuadSlide
        // passes 0 to start fresh.
        progress.ProgressTime = time;
        progress.Order = Order;
        progress.ShopOrder = ShopOrder;
        progress.shopOrCheck = 0;
        StartCoroutine(progress.RadialProgress(GameData.Instance.ExpressCheckout ? GameData.Instance.FastSettlement : GameData.ServeSeconds[ShopOrder], true));
    }

    public float GetProgressTime()
    {
        return progress.ProgressTime;
    }
}
