/*
 * Models one cashier: its character, its counter prefab, a ten-slot customer queue, and the
 * effects and progress ring shown while serving. CheckerManager instantiates it, then sets
 * CashierID and calls updateLv, so the counter built in Awake from grade slot 0 is replaced once
 * the real ID is known. Queue slot 0 holds the customer being served, and OpenEff reads that
 * customer's money. InitQuadSlide or ReInitQuadSlide starts the serving timer, and the mouse
 * handlers open the cashier panel depending on tutorial state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Checker : Man,IPointerClickHandler
{
    private int lv;
    private int lv_max = 7;
    /// <summary>
    /// The slot index is the position in line and null marks an empty slot. Awake fills the list
    /// with queueLen nulls, and CheckerManager keeps its length fixed by appending a null for each
    /// removal.
    /// </summary>
    private List<Customer> checkerQueue = new List<Customer>();
    private GameObject counter;
    public GameObject checkerPos;
    public GameObject quadSlide;
    private bool isMouseEnter;
    /// <summary>
    /// Stays -1 until CheckerManager assigns this cashier's index in its Checkers list.
    /// </summary>
    private int cashierID = -1;
    private int queueLen = 10;
    private Transform scattersMoneyChecker;
    private Transform eff;

    public List<Customer> CheckerQueue
    {
        get
        {
            return this.checkerQueue;
        }

        set
        {
            checkerQueue = value;
        }
    }

    public int CashierID
    {
        get
        {
            return cashierID;
        }

        set
        {
            cashierID = value;
        }
    }

    public GameObject Counter
    {
        get
        {
            return counter;
        }

        set
        {
            counter = value;
        }
    }

    public Transform Eff
    {
        get
        {
            return eff;
        }

        set
        {
            eff = value;
        }
    }

    public GameObject QuadSlide
    {
        get
        {
            return quadSlide;
        }

        set
        {
            quadSlide = value;
        }
    }

    private void Awake()
    {
        manType = 1;

        int model = Random.Range(0, 1);
        GameObject allDressMan = Instantiate(Resources.Load("Prefabs/manmode/" + "checker" + "_" + model) as GameObject);
        allDressMan.transform.parent = transform;
        allDressMan.transform.rotation = Quaternion.Euler(0, 90, 0);

        Vector3 pos = allDressMan.transform.position;
        pos.x = -0.25f;
        pos.y = 0.18f;
        allDressMan.transform.position = pos;

        // The counter level is grade / 10 using integer division, so grade 25 loads
        // checkout_lvl_2. CashierID is not yet assigned here, so slot 0's grade is used.
        GameObject prefab = (GameObject)Resources.Load("Prefabs/checkout/" + "checkout_lvl_" + GameData.instance.CashierGrade[0] / 10);
        Counter = Instantiate(prefab);
        Counter.transform.parent = transform;
        Counter.transform.position = checkerPos.transform.position;
        Counter.transform.Find("Num").GetComponent<TextMesh>().gameObject.SetActive(true);

        for (int i = 0; i < queueLen; i++)
        {
            CheckerQueue.Add(null);
        }


    }


    public void Start()
    {
        scattersMoneyChecker = FamilyManager.Instance.SpawnPool.Spawn("ScattersMoneyChecker");
        scattersMoneyChecker.parent = MarketManager.Instance.EffectManager;

        scattersMoneyChecker.eulerAngles = new Vector3(45, -45, 0);
        scattersMoneyChecker.gameObject.SetActive(false);
    }

    public void OpenEff()
    {
        // Placed at this cashier's position offset by (1,1,1). CheckerQueue[0] must be non-null
        // for the money text; NextCustomer checks this before calling.
        scattersMoneyChecker.position = CheckerManager.Instance.Checkers[CashierID].GetComponent<Checker>().transform.position + Vector3.one;

        //0703送礼
        scattersMoneyChecker.transform.Find("Money").GetComponent<TMPro.TextMeshPro>().text = FormatChange.instance.NumberFormatChange(CheckerQueue[0].Money.ToString());
        scattersMoneyChecker.gameObject.SetActive(true);
        // StopEff hides the popup again after 0.5 s.
        Invoke("StopEff", 0.5f);
    }

    public void StopEff()
    {
        scattersMoneyChecker.gameObject.SetActive(false);
    }

    /// <summary>
    /// The lv argument is not read; the level comes from CashierGrade[CashierID] / 10. The old
    /// counter is destroyed and rebuilt, and its Num label shows the one-based ID, so ID 0 shows 1.
    /// </summary>
    public void updateLv(int lv)
    {
        Destroy(Counter);

        GameObject prefab = (GameObject)Resources.Load("Prefabs/checkout/" + "checkout_lvl_" + GameData.instance.CashierGrade[CashierID] / 10);
        Counter = Instantiate(prefab);
        Counter.transform.parent = transform;
        Counter.transform.position = checkerPos.transform.position;
        Counter.transform.Find("Num").GetComponent<TextMesh>().gameObject.SetActive(true);

        Counter.transform.Find("Num").GetComponent<TextMesh>().text = (CashierID + 1).ToString();


    }


    public void StartEff()
    {
        // Stopping first keeps a single AddEff running, though each call spawns a new effect.
        StopCoroutine("AddEff");
        StartCoroutine("AddEff");
    }

    /// <summary>
    /// Spawns the tornado effect under this cashier, shifted 0.5 along x and 0.88 down and rotated
    /// -90 about x. It is hidden after FastTrackCashierCountDown seconds.
    /// </summary>
    public IEnumerator AddEff()
    {
        Eff = VipCarManager.Instance.Spawnpool.Spawn("CFX3_VortexTornado");
        Eff.parent = this.transform;
        Eff.transform.position = this.transform.position;


        Vector3 temp = Eff.transform.position;
        temp.x -= 0.5f;
        temp.y -= 0.88f;
        Eff.transform.position = temp;

        Eff.transform.eulerAngles = new Vector3(-90, 0, 0);
        yield return new WaitForSeconds(GameData.Instance.FastTrackCashierCountDown);
        Eff.gameObject.SetActive(false);
    }


    /// <summary>
    /// Starts the serving ring from zero with shopOrCheck 1. It runs for FastTrackCashierTime while
    /// fast track is on, otherwise for this cashier's CashierHandleTime. In tutorial state 4 it
    /// also advances the tutorial.
    /// </summary>
    public void InitQuadSlide()
    {
        QuadSlide.gameObject.SetActive(true);
        QuadSlide.GetComponentInChildren<CiclularProgress>().ProgressTime = 0f;
        QuadSlide.GetComponentInChildren<CiclularProgress>().CashierID = CashierID;
        QuadSlide.GetComponentInChildren<CiclularProgress>().shopOrCheck = 1;

        float cashierSpeed = GameData.Instance.CashierHandleTime(CashierID);

        StartCoroutine(QuadSlide.GetComponentInChildren<CiclularProgress>().RadialProgress(GameData.Instance.FastTrackCashier ? GameData.Instance.FastTrackCashierTime : cashierSpeed, false));

        if (Teach.Instance.CurTeachStatus == 4)
        {
            Teach.Instance.SetStatus(Teach.Instance.CurTeachStatus, 1);
        }
    }

    /// <summary>
    /// Resumes the ring from a saved time, such as one read with GetProgressTime, using shopOrCheck
    /// 0 rather than 1.
    /// </summary>
    public void ReInitQuadSlide(float time)
    {
        QuadSlide.gameObject.SetActive(true);
        QuadSlide.GetComponentInChildren<CiclularProgress>().CashierID = CashierID;
        QuadSlide.GetComponentInChildren<CiclularProgress>().ProgressTime = time;
        QuadSlide.GetComponentInChildren<CiclularProgress>().shopOrCheck = 0;

        float cashierSpeed = GameData.Instance.CashierHandleTime(CashierID);

        StartCoroutine(QuadSlide.GetComponentInChildren<CiclularProgress>().RadialProgress(GameData.Instance.FastTrackCashier ? GameData.Instance.FastTrackCashierTime : cashierSpeed, false));
    }
    public float GetProgressTime()
    {
        return QuadSlide.GetComponentInChildren<CiclularProgress>().ProgressTime;
    }

    public void UpdateEffPosition()
    {
        if (Eff != null)
        {
            Eff.transform.position = this.transform.position;
        }
    }


    #region 鼠标点击交互
    /// <summary>
    /// Only in tutorial states 34, 40 and 49, and only with no panel open, this marks panel 2 as
    /// open without calling CallCashier.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Teach.Instance.CurTeachStatus >= 41 && Teach.Instance.CurTeachStatus < 49)
        {
            return;
        }
        if (Teach.Instance.CurTeachStatus != 49 && Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40)
        {
            return;
        }

        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }

        Debug.Log("教学后开启收银员");

        UICalledManager.Instance.OpenUIID = 2;
    }


    private void OnMouseEnter()
    {
        isMouseEnter = true;
    }

    private void OnMouseExit()
    {
        isMouseEnter = false;
    }

    private void OnMouseUp()
    {
        if (Teach.Instance.CurTeachStatus >= 40 && Teach.Instance.CurTeachStatus < 49)
        {
            return;
        }

        // Unity calls OnMouseUp even when the release happens off the collider, so isMouseEnter
        // makes a release elsewhere do nothing.
        if (!isMouseEnter)
        {
            return;
        }

        if (Teach.Instance.CurTeachStatus == 49 || Teach.Instance.CurTeachStatus == 34)
        {
            return;
        }

        // In state 23 any open panel id is cleared so the cashier panel can open, since 23 is not
        // in the blocking list below. Afterwards the tutorial moves to 24.
        if (Teach.Instance.CurTeachStatus == 23)
        {
            UICalledManager.Instance.OpenUIID = -1;
        }

        if (UICalledManager.Instance.OpenUIID != -1)
            return;

        if (Teach.Instance.CurTeachStatus < 23 || Teach.Instance.CurTeachStatus == 25 || Teach.Instance.CurTeachStatus == 26 || Teach.Instance.CurTeachStatus == 27 || Teach.Instance.CurTeachStatus == 29 || Teach.Instance.CurTeachStatus == 31 || Teach.Instance.CurTeachStatus == 32 || Teach.Instance.CurTeachStatus == 33 || Teach.Instance.CurTeachStatus == 28 || Teach.Instance.CurTeachStatus == 35 || Teach.Instance.CurTeachStatus == 36 || Teach.Instance.CurTeachStatus == 39)
        {
            return;
        }



        UICalledManager.Instance.OpenUIID = 2;
        UICalledManager.Instance.CallCashier();



        if (Teach.Instance.CurTeachStatus == 23)
        {
            Teach.Instance.SetStatus(24, 1);
        }
    }

    #endregion
}
