/*
 * Moves one VIP car through an approach route, a parking manoeuvre and an exit, steered by the
 * runIndex counter and by path-end checks in Update. Pathfinding takes it through
 * intoParkingPos_vip pos1 to pos4 for the current grade. At runIndex 3, MoveToStop drives it
 * straight to pos5 and backs it into the bay, leaving isStop set and runIndex at 5. A tap opens
 * the VIP call UI; whichever answer runs starts Ready, which drives the car out through four exit
 * points and into RunOut. Reset then deactivates the car and re-arms pathfinding toward pos1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class VipCar : MonoBehaviour, IPointerClickHandler
{
    public GameObject eff;
    public GameObject[] car_model;
    /// <summary>
    /// Four exit points filled by Ready: the corner intersection, ground pos1 moved to that
    /// intersection's x, then ground pos2 and pos3.
    /// </summary>
    Vector3[] runOutPosGo = new Vector3[4];
    private Transform scattersMoney;
    [HideInInspector] public GameObject car_model_type;
    private PathfindSimple pathfind;
    private Pathfinding.RichAI richAI;
    /// <summary>
    /// Route progress: 0 to 3 are approach waypoints, 4 is parking, 5 is parked, 6 and up is the
    /// exit, and a path end at 9 starts RunOut.
    /// </summary>
    private int runIndex = 0;
    private bool isStop = false;
    private float timeADD = 0;
    private Animation anim;
    private Transform nextPoint;

    public GameObject silengzhu;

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

    public Transform ScattersItem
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

    void Awake()
    {
        // Awake runs once per object, so a pooled car keeps the randomly chosen model across
        // respawns.
        car_model_type = Instantiate(car_model[UnityEngine.Random.Range(0, car_model.Length)]);
        car_model_type.transform.parent = transform;
        car_model_type.transform.position = Vector3.zero;
        anim = car_model_type.GetComponent<Animation>();
        pathfind = GetComponent<PathfindSimple>();
        richAI = GetComponent<Pathfinding.RichAI>();
        eff.SetActive(false);
        silengzhu.SetActive(false);
    }

    /// <summary>
    /// Resets progress each time the pool reactivates the car.
    /// </summary>
    public void OnEnable()
    {
        timeADD = 0;
        runIndex = 0;
        isStop = false;
        gameObject.SetActive(true);
    }

    void OnMouseDown()
    {

    }

    /// <summary>
    /// Shows a diamond effect when the manager's RandomTag is 7 and a money effect otherwise,
    /// labelled with GameData's ProfitText. OKCall hides it again after 2 s.
    /// </summary>
    public void GetMoney()
    {
        if (VipCarManager.Instance.RandomTag == 7)
        {
            ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        }
        else
        {
            ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");
        }

        ScattersItem.parent = MarketManager.Instance.EffectManager;
        ScattersItem.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersItem.eulerAngles = new Vector3(135, -45, 0);
        ScattersItem.transform.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
        ScattersItem.transform.Find("Money").GetComponent<TMPro.TextMeshPro>().text = GameData.Instance.ProfitText;
    }

    /// <summary>
    /// Moves straight to pos5 (runIndex + 1 with runIndex at 4) at 10 units/s, then reverses for
    /// about 1 s and snaps the yaw to -90. The grade is clamped to 9 because waypoint groups are
    /// looked up by that number.
    /// </summary>
    IEnumerator MoveToStop()
    {
        int curLv = ParkingData.parkingData.currentGrade;
        if (curLv > 9)
        {
            curLv = 9;
        }
        Vector3 targetpos = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + curLv + "/pos" + (runIndex + 1)).position;
        Quaternion targetrotation = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + curLv + "/pos" + (runIndex + 1)).rotation;

        while (transform.position != targetpos)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetpos, Time.deltaTime * 10);
            transform.rotation = Quaternion.Lerp(transform.rotation, targetrotation, Time.deltaTime * 10);
            yield return 0;
        }
        targetpos = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + curLv + "/pos6").position;
        targetrotation = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + curLv + "/pos6").rotation;
        // The collider stays off while the car backs in and comes back on one frame after the pose
        // is snapped.
        transform.GetComponent<BoxCollider>().enabled = false;
        timeADD += Time.deltaTime;
        // The reverse runs at 4 units/s: for the first 0.5 s it turns toward -150 degrees, then
        // toward -90 degrees.
        while (timeADD <= 1f)
        {
            if (timeADD < 0.5f)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, -150f, 0), Time.deltaTime * 5f);
                transform.Translate(Vector3.back * Time.deltaTime * 4, Space.Self);
            }
            else
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, -90f, 0), Time.deltaTime * 5f);
                transform.Translate(Vector3.back * Time.deltaTime * 4, Space.Self);
            }
            timeADD += Time.deltaTime;
            yield return 0;
        }
        transform.rotation = Quaternion.Euler(0, -90f, 0);

        silengzhu.SetActive(true);
        eff.SetActive(true);
        yield return 0;
        transform.GetComponent<BoxCollider>().enabled = true;
        isStop = true;
        runIndex = 5;
        timeADD = 0;
    }

    /// <summary>
    /// Called on a grade change. A car already exiting (runIndex 6 or more) is reset. Any other car
    /// is snapped to VipStop with pathfinding off and left parked, as MoveToStop would leave it.
    /// </summary>
    public void UpdateParkingEvent()
    {
        if (runIndex >= 6)
        {
            Reset();
        }
        else
        {
            StopAllCoroutines();
            int curLv = ParkingData.parkingData.currentGrade;
            transform.position = VipCarManager.Instance.transform.Find("VipStop").position;
            SetMove(false, Vector3.zero);
            transform.rotation = Quaternion.Euler(0, -90f, 0);
            transform.GetComponent<BoxCollider>().enabled = true;
            isStop = true;
            runIndex = 5;
            timeADD = 0;
        }
    }

    /// <summary>
    /// A zero nextP leaves the destination unchanged. Disabling also clears the pathfinding target.
    /// </summary>
    public void SetMove(bool _enable, Vector3 nextP)
    {
        if (!_enable)
        {
            pathfind.Target = null;
        }
        if (nextP != Vector3.zero)
        {
            pathfind.Ai.destination = nextP;
        }
        pathfind.enabled = _enable;
        richAI.enabled = _enable;
    }

    /// <summary>
    /// Eases forward out of the bay for about 1 s, sets runIndex to 6 and builds the exit route
    /// from the corner group for the grade, clamped to 8. The intersection is that group's last
    /// child; with 5 children, for example, it is pos5. The car then visits the four points in
    /// order at 10 units/s and starts RunOut.
    /// </summary>
    IEnumerator Ready()
    {
        timeADD += Time.deltaTime;
        while (timeADD <= 1f)
        {
            if (timeADD < 0.5f)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, -150f, 0), Time.deltaTime * 5f);
                transform.Translate(Vector3.forward * Time.deltaTime * 4, Space.Self);
            }
            else
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, -90f, 0), Time.deltaTime * 5f);
                transform.Translate(Vector3.forward * Time.deltaTime * 4, Space.Self);
            }
            timeADD += Time.deltaTime;
            yield return 0;
        }
        yield return 0;
        runIndex = 6;
        int curLv = ParkingData.parkingData.currentGrade;
        if (curLv > 8)
        {
            curLv = 8;
        }
        Transform turn = VipCarManager.Instance.TurnACorner.transform.Find(curLv + "");
        int childCount = turn.childCount;
        if (curLv == 9)
        {
            childCount--;
        }
        Vector3 intersectionPos = turn.Find("pos" + (childCount)).position;
        Vector3 firstPos = VipCarManager.Instance.MoveOutOnTheGroundPos.transform.Find(curLv + "/pos1").position;
        // Keeps the ground row's height and depth but lines it up with the intersection on x, so
        // the car leaves the corner along one axis.
        firstPos.x = intersectionPos.x;
        runOutPosGo[0] = intersectionPos;
        runOutPosGo[1] = firstPos;
        for (int i = 2; i < 4; i++)
        {
            runOutPosGo[i] = VipCarManager.Instance.MoveOutOnTheGroundPos.transform.Find(curLv + "/pos" + (i)).position;
        }
        int len = 4;
        while (len > 0)
        {
            Vector3 targetPos = runOutPosGo[4 - len];
            while (transform.position != targetPos)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * 10);
                GameData.Instance.Init_LookAtRotate(transform, targetPos);
                GameData.Instance.Rotate_Func(transform);
                yield return 0;
            }
            len--;
            yield return 0;
        }

        yield return 0;

        StartCoroutine(RunOut());
    }

    public void MoveToNextPoint(Vector3 target)
    {
        NextPoint.position = target;
        pathfind.Target = NextPoint;
        pathfind.StartMove();
    }

    /// <summary>
    /// Deactivates first and then re-enables pathfinding toward pos1, so the next respawn starts on
    /// the approach route with progress back at 0.
    /// </summary>
    public void Reset()
    {
        gameObject.SetActive(false);

        int curLv = ParkingData.parkingData.currentGrade;
        if (curLv > 9)
        {
            curLv = 9;
        }
        Vector3 runPos = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + curLv + "/pos1").position;
        SetMove(true, runPos);
        timeADD = 0;
        runIndex = 0;
    }

    /// <summary>
    /// Turns 90 degrees and drives 60 units toward -x at 10 units/s, about 6 s, before Reset.
    /// </summary>
    IEnumerator RunOut()
    {
        Vector3 target = transform.position;
        target.x -= 60;
        transform.Rotate(0, 90, 0);
        while (transform.position != target)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 10);
            yield return 0;
        }
        yield return 0;
        Reset();
    }

    void Update()
    {
        // The model is not moved with the root, so its position is copied from the root every
        // frame.
        car_model_type.transform.position = transform.position;
        if (pathfind.EndPath())
        {
            if (runIndex == 9)
            {
                SetMove(false, Vector3.zero);
                StartCoroutine(RunOut());
                return;
            }
            if (isStop)
            {
                return;
            }
            // The last approach waypoint has been reached, so pathfinding is handed over to the
            // scripted parking in MoveToStop.
            if (runIndex == 3)
            {
                timeADD = 0;
                runIndex = 4;
                SetMove(false, Vector3.zero);
                StartCoroutine(MoveToStop());

            }
            else if (runIndex >= 6)
            {
                // Each path end moves to the next exit point runOutPosGo[runIndex - 7]; runIndex
                // 6, for example, becomes 7 and targets runOutPosGo[0].
                runIndex += 1;
                MoveToNextPoint(runOutPosGo[runIndex - 7]);
            }
            else
            {
                // Approach step: runIndex 0 becomes 1 and targets pos2, and so on up to pos4.
                runIndex += 1;
                int curLv = ParkingData.parkingData.currentGrade;
                if (curLv > 9)
                {
                    curLv = 9;
                }
                Vector3 runPos = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + curLv + "/pos" + (runIndex + 1)).position;
                MoveToNextPoint(runPos);
            }
        }
    }

    /// <summary>
    /// Ignored during Teach statuses 41 to 48. Otherwise it acts only while parked and while no UI
    /// is open (OpenUIID -1). isStop is cleared first so that another tap cannot open the call
    /// again.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Teach.Instance.CurTeachStatus >= 41 && Teach.Instance.CurTeachStatus < 49)
        {
            return;
        }
        if (isStop)
        {
            if (UICalledManager.Instance.OpenUIID != -1)
            {
                return;
            }
            isStop = false;
            UICalledManager.Instance.CallVIP(CancelCall(), OKCall());

        }
    }

    /// <summary>
    /// Building this iterator runs nothing; its body runs only when CallVIP starts it. It then lets
    /// the manager spawn again and sends the car out without a payout.
    /// </summary>
    IEnumerator CancelCall()
    {
        runIndex += 1;
        Sound.Instance.PlayAudioByName("7");
        VipCarManager.Instance.IsAlive = false;
        StartCoroutine(Ready());
        silengzhu.SetActive(false);
        eff.SetActive(false);
        yield return 0;
    }

    /// <summary>
    /// Does the same as CancelCall but also shows the payout effect, which StopEff hides after 2 s.
    /// </summary>
    IEnumerator OKCall()
    {
        runIndex += 1;
        VipCarManager.Instance.IsAlive = false;
        Sound.Instance.PlayAudioByName("7");
        GetMoney();
        StartCoroutine(Ready());
        silengzhu.SetActive(false);
        eff.SetActive(false);
        Invoke("StopEff", 2f);
        yield return 0;
    }
    public void StopEff()
    {
        ScattersItem.transform.gameObject.SetActive(false);
    }
}
