/*
 * Tracks progress for up to 50 guide entries, each holding a step value. Awake registers the
 * singleton and fills every entry with TEACH_STEP1 (0), so Awake must run before SetStatus or
 * GetStatus. SetStatus records which entry was touched last, and moving an entry to TEACH_STEP2
 * asks UICalledManager to show that guide.
 */
using System.Collections.Generic;
using UnityEngine;

public class Teach : MonoBehaviour
{
    /// <summary>
    /// Set only by Awake, so it stays null until this component has awoken.
    /// </summary>
    private static Teach instance;

    /// <summary>
    /// 新手引导管家
    /// </summary>
    public static Teach Instance
    {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }

    private int curTeachStatus;
    /// <summary>
    /// 当前进行引导的状态
    /// </summary>
    public int CurTeachStatus
    {
        get
        {
            return curTeachStatus;
        }

        set
        {
            curTeachStatus = value;
        }
    }


    /// <summary>
    /// Indexed by guide id; Awake fills it with exactly 50 slots, so the valid ids are 0 to 49.
    /// </summary>
    private List<int> teachStatus = new List<int>();

    /// <summary>
    /// 当前的状态，上限暂定为50 便于客户端判定进行到哪一步和显示引导条件但未完成的引导
    /// </summary>
    public List<int> TeachStatus
    {
        get
        {
            return teachStatus;
        }

        set
        {
            teachStatus = value;
        }
    }


    private void Awake()
    {
        Instance = this;
        // Each Awake adds 50 more entries rather than resetting the list, so the list reaches 50
        // only when Awake runs once.
        for (int i = 0; i < 50; i++)
        {
            TeachStatus.Add(TEACH_STEP1);
        }
    }

    /// <summary>
    /// 设置当前状态
    /// </summary>
    public void SetStatus(int id, int step)
    {
        // Recorded before the index write, so an out-of-range id still changes CurTeachStatus
        // before the list throws ArgumentOutOfRangeException.
        CurTeachStatus = id;
        TeachStatus[id] = step;
        // Only the change to TEACH_STEP2 (1) triggers the UI; setting any other step, or setting
        // step 1 again, calls CallTeach(id) only when the value equals 1.
        if (step == TEACH_STEP2)
        {
            UICalledManager.Instance.CallTeach(id);
        }
    }

    /// <summary>
    /// 获取音当前状态
    /// </summary>
    public int GetStatus(int id)
    {
        // Throws for an id outside 0 to 49, because the list is not grown on demand.
        return TeachStatus[id];
    }

    /// <summary>
    /// The step constants are consecutive integers: TEACH_STEPn equals n-1, from 0 up to 49.
    /// </summary>
    public const int TEACH_STEP1 = 0;
    public const int TEACH_STEP2 = 1;
    public const int TEACH_STEP3 = 2;
    public const int TEACH_STEP4 = 3;
    public const int TEACH_STEP5 = 4;
    public const int TEACH_STEP6 = 5;
    public const int TEACH_STEP7 = 6;
    public const int TEACH_STEP8 = 7;
    public const int TEACH_STEP9 = 8;
    public const int TEACH_STEP10 = 9;
    public const int TEACH_STEP11 = 10;
    public const int TEACH_STEP12 = 11;
    public const int TEACH_STEP13 = 12;
    public const int TEACH_STEP14 = 13;
    public const int TEACH_STEP15 = 14;
    public const int TEACH_STEP16 = 15;
    public const int TEACH_STEP17 = 16;
    public const int TEACH_STEP18 = 17;
    public const int TEACH_STEP19 = 18;
    public const int TEACH_STEP20 = 19;
    public const int TEACH_STEP21 = 20;
    public const int TEACH_STEP22 = 21;
    public const int TEACH_STEP23 = 22;
    public const int TEACH_STEP24 = 23;
    public const int TEACH_STEP25 = 24;
    public const int TEACH_STEP26 = 25;
    public const int TEACH_STEP27 = 26;
    public const int TEACH_STEP28 = 27;
    public const int TEACH_STEP29 = 28;
    public const int TEACH_STEP30 = 29;
    public const int TEACH_STEP31 = 30;
    public const int TEACH_STEP32 = 31;
    public const int TEACH_STEP33 = 32;
    public const int TEACH_STEP34 = 33;
    public const int TEACH_STEP35 = 34;
    public const int TEACH_STEP36 = 35;
    public const int TEACH_STEP37 = 36;
    public const int TEACH_STEP38 = 37;
    public const int TEACH_STEP39 = 38;
    public const int TEACH_STEP40 = 39;
    public const int TEACH_STEP41 = 40;
    public const int TEACH_STEP42 = 41;
    public const int TEACH_STEP43 = 42;
    public const int TEACH_STEP44 = 43;
    public const int TEACH_STEP45 = 44;
    public const int TEACH_STEP46 = 45;
    public const int TEACH_STEP47 = 46;
    public const int TEACH_STEP48 = 47;
    public const int TEACH_STEP49 = 48;
    public const int TEACH_STEP50 = 49;
}
