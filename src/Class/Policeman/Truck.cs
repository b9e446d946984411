/*
 * Moves a pooled truck through a timed stop-and-leave cycle and pays the player when it is tapped
 * while parked. On enable, or on the first Update, it claims the first free slot index from
 * TruckManager.LocationIdle and drives to that slot's point. Step then selects the per-frame
 * motion in Update, and the coroutines Wait, WaitGo and WaitHide advance Step and toggle inStop on
 * timers. The slot index is given back to the shared idle list in WaitHide, before the truck
 * deactivates itself and leaves TruckManager.TruckList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using BigInteger = System.Numerics.BigInteger;

public class Truck : MonoBehaviour, IPointerClickHandler
{
    public GameObject tobj;
    private int locationID;
    private bool canTouch;
    private GameObject[] posArray;
    /// <summary>
    /// True only while parked and waiting for a tap; Update applies no motion while it is set, and
    /// OnPointerClick pays out only when it is set and Step is 2.
    /// </summary>
    private bool inStop = false;
    /// <summary>
    /// Phase read by Update: 0 while Ready drives to the slot, 1 while pulling in (1.4 s), 2 parked
    /// or turning away after a tap, 3 driving off.
    /// </summary>
    private int step = 0;
    private Vector3 target;
    /// <summary>
    /// Seconds spent in Step 1; MoveToStop uses it to switch from a fast swerve to a slow
    /// straightening at 0.7 s.
    /// </summary>
    private float timeADD = 0;
    private Animation anim;
    private Transform nextPoint;
    private BigInteger money;
    public GameObject statusS;
    private Transform scattersMoney;

    public GameObject Tobj
    {
        get
        {
            return tobj;
        }
        set
        {
            tobj = value;
        }
    }


    public int Step
    {
        get
        {
            return step;
        }
        set
        {
            step = value;
        }
    }

    public GameObject[] PosArray
    {
        get
        {
            return posArray;
        }
        set
        {
            posArray = value;
        }
    }

    public int LocationID
    {
        get
        {
            return locationID;
        }
        set
        {
            locationID = value;
        }
    }

    public Transform NextPoint
    {
        get
        {
            return nextPoint;
        }

        set
        {
            nextPoint = value;
        }
    }

    public BigInteger Money
    {
        get
        {
            return money;
        }

        set
        {
            money = value;
        }
    }

    public Transform ScattersMoney
    {
        get
        {
            return scattersMoney;
        }

        set
        {
            scattersMoney = value;
        }
    }

    /// <summary>
    /// Replaces the prefab reference with a child instance, so afterwards tobj refers to the clone
    /// whose Animation is stopped and played.
    /// </summary>
    void Awake()
    {
        tobj = Instantiate(tobj);
        tobj.transform.parent = transform;
        anim = tobj.GetComponent<Animation>();
    }

    /// <summary>
    /// Pays at most once per tap cycle: canTouch blocks re-entry until StopEff clears it 0.5 s
    /// later. The payout is a random 5, 10, 15 or 20 seconds of per-minute profit, and BigInteger
    /// division truncates; for example 5 s at a profit of 100 per minute gives 500 / 60 = 8.
    /// </summary>
    public void AddMoney()
    {
        if (!canTouch)
        {
            canTouch = true;
        }
        else
        {
            return;
        }
        int[] prize = { 5, 10, 15, 20 };
        int index = UnityEngine.Random.Range(0, prize.Length);
        int seconds = prize[index];
        // The served-truck count is raised, tasks are rechecked and the count is saved before the
        // cash is added and saved.
        GameData.Instance.TrackNum += 1;
        UI_MainMenu.Instance.CheckTaskComplete();
        GameData.Instance.WriteTrackNum();
        money = seconds * GameData.Instance.ProfitPerMin() / 60;

        GameData.Instance.AddCash(money);
        
        GameData.instance.WriteCashAndDaimond();
        string changedNum = FormatChange.instance.NumberFormatChange(money.ToString());

        // Shows the formatted payout on a pooled effect placed 2 units above the truck; StopEff
        // deactivates it again.
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyChecker");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = transform.position + new Vector3(0f, 2f, 0f);
        ScattersMoney.eulerAngles = new Vector3(45, -45, 0);
        ScattersMoney.transform.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Money").GetComponent<TMPro.TextMeshPro>().text = changedNum;
        Invoke(nameof(StopEff), 0.5f);
    }

    public void StopEff()
    {
        canTouch = false;
        ScattersMoney.transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets the whole cycle when the pool reactivates the truck. The restart is skipped while
    /// TruckManager is unset or posArray is still null; posArray is only filled by GetLocationIdle,
    /// so the first start instead comes from the firstInit branch in Update.
    /// </summary>
    void OnEnable()
    {
        StopAllCoroutines();
        CancelInvoke();
        Step = 0;
        inStop = false;
        canTouch = false;
        timeADD = 0;
        if (TruckManager.Instance != null && PosArray != null)
        {
            transform.position = TruckManager.Instance.StartPos.transform.position;
            GetLocationIdle();
            StartCoroutine(Ready());
        }
    }

    /// <summary>
    /// Takes the first free slot index out of the shared idle list and copies that slot's point
    /// from TruckManager.PosArray at index LocationID * 4; slot 2, for example, uses PosArray[8].
    /// AddTruck spawns a truck only after checking that the idle list is not empty.
    /// </summary>
    public void GetLocationIdle()
    {
        LocationID = TruckManager.Instance.LocationIdle[0];
        TruckManager.Instance.LocationIdle.RemoveAt(0);
        if (posArray == null)
        {
            posArray = new GameObject[1];
        }
        for (int i = 0; i < 1; i++)
        {
            posArray[i] = TruckManager.Instance.PosArray[LocationID * 4 + i];
        }
    }

    private bool firstInit = true;

    /// <summary>
    /// Drives straight to the slot point at 8 units per second, then sets Step 1 and starts Wait,
    /// which parks the truck 1.4 s later.
    /// </summary>
    IEnumerator Ready()
    {
        Vector3 target = PosArray[0].transform.position;
        while (transform.position != target)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 8);
            yield return 0;
        }
        yield return 0;
        Step++;
        StartToStop();
        timeADD = 0;
    }

    /// <summary>
    /// Performs the deferred first start, then runs the motion for the current Step. Nothing moves
    /// here while parked or in Step 0.
    /// </summary>
    void Update()
    {
        if (firstInit)
        {
            firstInit = false;
            transform.position = TruckManager.Instance.StartPos.transform.position;
            GetLocationIdle();
            StartCoroutine(Ready());
        }
        if (inStop)
        {
            return;
        }
        if (Step == 1)
        {
            MoveToStop();
        }
        if (Step == 2)
        {
            MoveToGo();
        }
        if (Step == 3)
        {
            MoveToHide();
        }
    }

    /// <summary>
    /// During the first 0.7 s it moves at 5 units/s while turning toward 60 degrees. After that it
    /// moves at 2 units/s while straightening to 0 degrees, until Wait ends the phase.
    /// </summary>
    void MoveToStop()
    {
        timeADD += Time.deltaTime;
        if (timeADD >= 0.7f)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 2f, Space.Self);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 5f);
        }
        else
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 5f, Space.Self);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 60f, 0), Time.deltaTime * 5f);
        }
    }

    public void MoveToHide()
    {
        transform.Translate(new Vector3(0f, 0f, Time.deltaTime * 10f), Space.Self);
    }
    /// <summary>
    /// Runs for the 0.4 s between a tap and WaitGo setting Step 3: it turns toward -60 degrees and
    /// moves forward at 6 units/s.
    /// </summary>
    public void MoveToGo()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, -60f, 0), Time.deltaTime * 5f);
        transform.Translate(new Vector3(0f, 0f, Time.deltaTime * 6f), Space.Self);
    }

    public void StartToStop()
    {
        StartCoroutine("Wait");
    }

    public void StartToGo()
    {
        StartCoroutine(WaitGo());
    }

    public void StartToHide()
    {
        StartCoroutine("WaitHide");
    }

    /// <summary>
    /// After 1.4 s it clears the AndroidTouch target if the child silengzhui is active, stops the
    /// animation and marks the truck parked so that taps count.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.4f);
        if (transform.Find("silengzhui").gameObject.activeSelf)
        {
            AndroidTouch.Instance.SetTransform(null);
        }
        anim.Stop();
        Step = 2;
        inStop = true;
    }

    /// <summary>
    /// Plays sound "4", waits 0.4 s and switches to Step 3 so that Update drives the truck off,
    /// while this loop eases the rotation back to identity. Unity compares quaternions
    /// approximately, so the loop ends and StartToHide follows.
    /// </summary>
    IEnumerator WaitGo()
    {
        Sound.Instance.PlayAudioByName("4");
        yield return new WaitForSeconds(0.4f);
        Step = 3;
        anim.Play();
        Quaternion target = Quaternion.identity;
        while (transform.rotation != target)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, target, Time.deltaTime * 8);
            yield return 0;
        }
        StartToHide();
    }


    /// <summary>
    /// Returns the slot to the idle list at once, so a new truck may claim it while this one still
    /// drives off. After 6 s the truck removes itself from TruckList and deactivates.
    /// </summary>
    IEnumerator WaitHide()
    {
        TruckManager.Instance.LocationIdle.Add(LocationID);
        yield return new WaitForSeconds(6);
        Step = 0;
        TruckManager.Instance.TruckList.Remove(gameObject);
        gameObject.SetActive(false);
        StopAllCoroutines();
        CancelInvoke();

    }

    /// <summary>
    /// Taps are ignored while Teach status is 23 and count only while the truck is parked. At
    /// status 28 the tap also hides the hint on Truck(Clone)001, clears the touch target and sets
    /// Teach to 29 before paying.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Teach.Instance.CurTeachStatus == 23)
        {
            return;
        }
        if (Step == 2 && inStop)
        {
            //如果是新手 需要隐藏 点击提示

            if (Teach.Instance.CurTeachStatus == 28)
            {
                TruckManager.Instance.transform.Find("Truck(Clone)001/silengzhui").gameObject.SetActive(false);
                AndroidTouch.Instance.SetTransform(null);
                Teach.Instance.SetStatus(29, 1);
            }

            AddMoney();
            StartToGo();
            // Cleared after StartToGo so that Update resumes and applies MoveToGo while Step is
            // still 2.
            inStop = false;
        }
    }
}



public class TruckCheck : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
