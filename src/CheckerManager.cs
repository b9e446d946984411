/*
 * Owns the cashiers as a singleton with eight Checkers slots, of which the first CashierNum hold
 * checker prefabs placed at checkerPos. AddCustomer puts an arriving customer at the front of an
 * idle cashier or at the end of the shortest queue. NextCustomer finishes the front customer,
 * shifts the queue and, after 0.5 s, walks the rest forward. AllClear rebuilds the cashiers from
 * reset game data, and AddChecker adds the cashier for an already raised CashierNum. A queue place
 * is tracked both in the Checker's slot list and in the customer's CashierQueueOrder, and the two
 * are changed together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckerManager : MonoBehaviour {

    private static CheckerManager instance;
    public GameObject[] checkerPos; 
    public GameObject[] checkerQueuePos;
    /// <summary>
    /// Always holds checkerNum_MAX entries; unused cashier slots stay null, so loops over it skip
    /// nulls.
    /// </summary>
    List<GameObject> checkers = new List<GameObject>();
    int checkerNum_MAX = 8;
    private int curCheckersId;

    public static CheckerManager Instance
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

    public GameObject[] CheckerQueuePos
    {
        get
        {
            return checkerQueuePos;
        }

        set
        {
            checkerQueuePos = value;
        }
    }

    public List<GameObject> Checkers
    {
        get
        {
            return this.checkers;
        }

        set
        {
            checkers = value;
        }
    }

    public int CurCheckersId
    {
        get
        {
            return curCheckersId;
        }

        set
        {
            curCheckersId = value;
        }
    }

    void Awake () {
        CheckerManager.Instance = this;

        for (int i = 0; i < checkerNum_MAX; i++)
        {
            Checkers.Add(null);
        }

        //0805 for 拍视频
        if (GameData.Instance.VideoRecordingTest)
        {
            // Forces all eight cashiers when VideoRecordingTest is set.
            GameData.instance.CashierNum = 8;
        }

        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            GameObject checker = Instantiate((GameObject)Resources.Load("Prefabs/people/checker"));
            checker.transform.parent = transform.Find("Checker");

            checker.transform.position = checkerPos[i].transform.position;
            Checkers[i] = checker;
            Checkers[i].GetComponent<Checker>().CashierID = i;
            // Instantiate runs the Checker's Awake before CashierID is set, so updateLv here
            // rebuilds the counter using this cashier's own grade.
            Checkers[i].GetComponent<Checker>().updateLv(GameData.Instance.CashierGrade[Checkers[i].GetComponent<Checker>().CashierID]);

        }
    }


    /// <summary>
    /// Counts non-null slots, which is the number of customers in line at cashier id, including the
    /// one being served.
    /// </summary>
    public int CheckerQueueNum(int id)
    {
        int customerNum = 0;
        List<Customer> queue = Checkers[id].GetComponent<Checker>().CheckerQueue;
        for (int i = 0; i < queue.Count; i++)
        {
            if (queue[i] != null)
                customerNum++;
        }
        return customerNum;
    }

    public int AverageQueueNum()
    {
        int num = 0;
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            num += CheckerQueueNum(i);
        }
        // Integer division truncates, so 7 customers over 2 cashiers gives 3.
        return num / GameData.instance.CashierNum;
    }

    public int AllQueueNum()
    {
        int num = 0;
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            num += CheckerQueueNum(i);
        }

        return num;
    }

    public void AddCustomer(Customer customer)
    {
        bool isPlace = false;
        for (int i = 0; i < Checkers.Count; i++)
        {
            if(Checkers[i] == null)
            {
                continue;
            }
            // First pass: the lowest-index cashier with nobody at the front takes the customer
            // directly. Setting i to Count ends the loop after one placement.
            if (Checkers[i].GetComponent<Checker>().CheckerQueue[0] == null)
            {
                Checkers[i].GetComponent<Checker>().CheckerQueue[0] = customer;
                customer.CashierID = i;
                customer.CashierQueueOrder = 0;
                customer.GotoChecker(CheckerQueuePos[i].transform.position);
                isPlace = true;

                i = Checkers.Count; //不再需要循环，停止

            }
        }
        if (isPlace)
            return;

        int minQ = 0;
        // minQ starts from cashier 0's count, so Checkers[0] must exist. A later cashier wins only
        // with a strictly shorter queue, so ties go to the lowest index; counts 3, 2, 2 pick
        // cashier 1 with minQ 2.
        for (int i = 0; i < Checkers[0].GetComponent<Checker>().CheckerQueue.Count; i++)
        {
            if (Checkers[0].GetComponent<Checker>().CheckerQueue[i] != null)
                minQ++;
        }
        int minI = 0;
        for (int i = 0; i < Checkers.Count; i++)
        {
            int queueLen = 0;
            if (Checkers[i] == null)
            {
                continue;
            }
            for (int qi = 0; qi < Checkers[i].GetComponent<Checker>().CheckerQueue.Count; qi++)
            {
                if (Checkers[i].GetComponent<Checker>().CheckerQueue[qi] != null)
                    queueLen++;
            }
            if (minQ > queueLen)
            {
                minQ = queueLen;
                minI = i;//索引是几，就是第几个收银台
            }

        }

        if (minQ < 10)
        {
            // minQ is also the slot index because queues stay packed from the front. New customers
            // go at index count, and NextCustomer removes slot 0 and shifts the rest. When every
            // queue holds ten, the customer leaves instead.
            Checkers[minI].GetComponent<Checker>().CheckerQueue[minQ] = customer;
            customer.CashierID = minI;
            customer.CashierQueueOrder = minQ;

            Vector3 dest = customer.GetCheckQueuePos(minI);
            customer.GotoChecker(dest);
        }
        else
        {
            StartCoroutine(customer.MoveForwardToLeave());
        }

    }



    //结账
    public void NextCustomer(int id)
    {
        // Stored so that CustomerForward, started below, knows which queue to advance.
        CurCheckersId = id;
        if (checkers[id].GetComponent<Checker>().CheckerQueue[0] == null)
            return;

        //0303礼包
        checkers[id].GetComponent<Checker>().OpenEff();

        // The served customer gets order -1 and leaves with its money. Removing slot 0 and
        // appending null keeps ten slots while moving everyone one place forward, and each
        // remaining CashierQueueOrder is decremented to match.
        checkers[id].GetComponent<Checker>().CheckerQueue[0].GetComponent<Customer>().CashierQueueOrder = -1;
        StartCoroutine(checkers[id].GetComponent<Checker>().CheckerQueue[0].GetComponent<Customer>().MoveForwardToLeave());
        checkers[id].GetComponent<Checker>().CheckerQueue[0].GetComponent<Customer>().GetMoney();
        checkers[id].GetComponent<Checker>().CheckerQueue.RemoveAt(0);
        checkers[id].GetComponent<Checker>().CheckerQueue.Add(null);

        if (checkers[id].GetComponent<Checker>().CheckerQueue.Count > 0)
        {
            for (int i = 0; i < checkers[id].GetComponent<Checker>().CheckerQueue.Count; i++)
            {
                if (checkers[id].GetComponent<Checker>().CheckerQueue[i] != null)
                    checkers[id].GetComponent<Checker>().CheckerQueue[i].GetComponent<Customer>().CashierQueueOrder--;
            }
        }

        StartCoroutine(CustomerForward());

    }


    IEnumerator CustomerForward()
    {
        // Copied before the 0.5 s wait because another NextCustomer call may overwrite
        // CurCheckersId in the meantime.
        int curID = CurCheckersId;
        yield return new WaitForSeconds(0.5f);
        if (checkers[curID].GetComponent<Checker>().CheckerQueue.Count > 0)
        {
            for (int i = 0; i < checkers[curID].GetComponent<Checker>().CheckerQueue.Count; i++)
            {
                if (checkers[curID].GetComponent<Checker>().CheckerQueue[i] != null)
                {
                    Customer customer = checkers[curID].GetComponent<Checker>().CheckerQueue[i].GetComponent<Customer>();

                    customer.SetStatus(Customer.STATUS_CHECKERQUEUEING);
                    customer.SetEnable(true);
                    Vector3 dest = CheckerQueuePos[curID].transform.position;
                    // Queue spots are 0.7 apart along z, so order 2 stands 1.4 behind the
                    // cashier's queue position.
                    dest.z += customer.CashierQueueOrder * 0.7f;
         

                    customer.SetMove(true, dest);
                    StartCoroutine(customer.MoveToDestination(dest, null));
                }
            }
        }
    }


    public void AllClear()
    {

        for (int i = 0; i < checkerNum_MAX; ++i)
        {
            if (Checkers[i] != null)
            {
                Debug.Log("AllClear  check  i::" + i);
                // Stops each old cashier's pending effect coroutines and StopEff invokes before
                // the list is reset.
                Checkers[i].GetComponent<Checker>().StopAllCoroutines();
                Checkers[i].GetComponent<Checker>().CancelInvoke();
            }
			
        }

        Checkers.Clear();
        for (int i = 0; i < checkerNum_MAX; ++i)
        {
            Checkers.Add(null);
        }

        // Resets to one cashier and clears the vip car, extra customer, express checkout and ad
        // counters.
        GameData.instance.CashierNum = 1;





        

        GameData.Instance.CurVipcarShowNum = 0;

        GameData.Instance.CurExtraCustomers = 0;
        GameData.Instance.CurExpressCheckoutNum = 0;//已经添加的数量
        GameData.Instance.CurExpressLaneNum = 0;//已经优化的数量
      
        GameData.instance.ADcount = 0;







        GameObject checkerParent = transform.Find("Checker").gameObject;
        // Destroy takes effect at the end of the frame, so childCount stays the same during this
        // loop and every old child is removed.
        for (int i = 0; i < checkerParent.transform.childCount; i++)
        {
            Destroy(checkerParent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < GameData.instance.CashierNum; ++i)
        {
            GameObject checker = Instantiate((GameObject)Resources.Load("Prefabs/people/checker"));
            checker.transform.parent = transform.Find("Checker");
            checker.transform.position = checkerPos[i].transform.position;
            Checkers[i] = checker;
            Checkers[i].GetComponent<Checker>().CashierID = i;
            Checkers[i].GetComponent<Checker>().updateLv(GameData.Instance.CashierGrade[Checkers[i].GetComponent<Checker>().CashierID]);
        }

        // Also stops this manager's pending CustomerForward coroutines.
        StopAllCoroutines();
        CancelInvoke();
    }
    //添加收银员
    public void AddChecker()
    {
        // Expects CashierNum to be raised already to include the new cashier, which takes slot
        // CashierNum - 1. For example, CashierNum 3 fills slot 2, labels it 3 and plays the
        // tornado effect.
        GameObject checker = Instantiate((GameObject)Resources.Load("Prefabs/people/checker"));
        checker.transform.parent = transform.Find("Checker");

        checker.transform.position = checkerPos[GameData.instance.CashierNum - 1].transform.position;
        Checkers[GameData.instance.CashierNum - 1] = checker;
        Checkers[GameData.instance.CashierNum - 1].GetComponent<Checker>().CashierID = GameData.instance.CashierNum - 1;
        Checkers[GameData.instance.CashierNum - 1].GetComponent<Checker>().updateLv(GameData.Instance.CashierGrade[GameData.instance.CashierNum - 1]);
        Checkers[GameData.instance.CashierNum - 1].GetComponent<Checker>().StartEff();
        Checkers[GameData.instance.CashierNum - 1].GetComponent<Checker>().Counter.transform.Find("Num").GetComponent<TextMesh>().text =
            (Checkers[GameData.instance.CashierNum - 1].GetComponent<Checker>().CashierID + 1).ToString();

        MarketManager.Instance.UpdateNavMesh();
        MarketManager.Instance.WaitTime = 1.5f;
    }




    //更新收银员等级
    public void UpdateChecker(int id, int lv)
    {
        // lv is passed on, but updateLv reads the level from CashierGrade[id] instead.
        Checkers[id].GetComponent<Checker>().updateLv(lv);


    }



}
