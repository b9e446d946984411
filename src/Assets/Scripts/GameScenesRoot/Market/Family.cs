/*
 * Drives one family's car to its parking space, lets one to three customers out, and drives away
 * once all of them are back. GoParking stores the lot and starts DriveIn. DriveIn moves the car,
 * creates the customers through FamilyManager and records them in Customers with this family as
 * theirs. customerCount, set in DriveIn, is the number CheckAllCustomersBack waits for before it
 * calls FamilyManager.Leave and starts DriveOut.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一家人：车开进车位，家人下车去购物，全部回到车上后开走
/// 家人和他们的目标点都是本物体的子物体，车是子物体Car
/// </summary>
public class Family : MonoBehaviour
{
    private Transform car;
    /// <summary>
    /// Stays -1 until GoParking assigns a lot.
    /// </summary>
    private int parkingLot = -1;
    private int customerCount;
    private bool isParked = false;
    private bool isPause = false;
    private List<Customer> customers = new List<Customer>();

    public Transform Car
    {
        get
        {
            return car;
        }

        set
        {
            car = value;
        }
    }

    /// <summary>
    /// 车位号，从1开始
    /// </summary>
    public int ParkingLot
    {
        get
        {
            return parkingLot;
        }

        set
        {
            parkingLot = value;
        }
    }

    /// <summary>
    /// 是否已停进车位
    /// </summary>
    public bool IsParked
    {
        get
        {
            return isParked;
        }

        set
        {
            isParked = value;
        }
    }

    /// <summary>
    /// 车暂停（教学）
    /// </summary>
    public bool IsPause
    {
        get
        {
            return isPause;
        }

        set
        {
            isPause = value;
        }
    }

    public List<Customer> Customers
    {
        get
        {
            return customers;
        }

        set
        {
            customers = value;
        }
    }

    /// <summary>
    /// 开向车位
    /// </summary>
    public void GoParking(int lot)
    {
        ParkingLot = lot;
        StartCoroutine(DriveIn());
    }

    IEnumerator DriveIn()
    {
        // The space's position is asked for again after every frame, so the car follows the space
        // if it moves.
        Vector3 target = FamilyManager.Instance.ParkingSpace(ParkingLot).position;
        // Exact equality can end the loop because MoveTowards returns the target itself once it is
        // within one step of 10 units per second times the frame time.
        while (Car.position != target)
        {
            // While paused the coroutine keeps yielding without moving, so the car resumes from
            // where it stopped.
            if (!IsPause)
            {
                Car.position = Vector3.MoveTowards(Car.position, target, Time.deltaTime * 10f);
            }
            yield return 0;
            target = FamilyManager.Instance.ParkingSpace(ParkingLot).position;
        }
        IsParked = true;
        FamilyManager.Instance.FixRemainShow();

        //下车，教学时第一辆车只下一个人
        customerCount = FamilyManager.Instance.FirstCar == Car ? 1 : Random.Range(1, 4);
        // Random.Range with ints excludes the upper bound, so customerCount is 1, 2 or 3; the car
        // FamilyManager holds as FirstCar gets exactly 1.
        for (int i = 0; i < customerCount; i++)
        {
            Customer customer = FamilyManager.Instance.CreatorCustomer(transform, Car.position);
            customer.HasCar = 1;
            customer.ParkingLot = ParkingLot;
            customer.CursFamily = this;
            Customers.Add(customer);
            // When HoldFirstCustomer returns true, the customer is not shown here and is left to
            // FamilyManager.
            if (!FamilyManager.Instance.HoldFirstCustomer(this, customer))
            {
                customer.Show();
            }
            // Customers leave half a second apart; the third of three is added one second after
            // the first.
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// 家人回到车上时检查，都回来了就开走
    /// </summary>
    public void CheckAllCustomersBack()
    {
        // Prevents leaving while customers are still being created: with customerCount 3, two
        // customers created and both back, the family keeps waiting.
        if (Customers.Count < customerCount)
        {
            return;
        }
        for (int i = 0; i < Customers.Count; i++)
        {
            if (!Customers[i].IsReturn)
            {
                return;
            }
        }
        IsParked = false;
        FamilyManager.Instance.Leave(this);
        StartCoroutine(DriveOut());
    }

    IEnumerator DriveOut()
    {
        Vector3 target = FamilyManager.Instance.transform.Find("CarEndPos").position;
        // DriveOut ignores IsPause and destroys this whole family object on arrival.
        while (Car.position != target)
        {
            Car.position = Vector3.MoveTowards(Car.position, target, Time.deltaTime * 10f);
            yield return 0;
        }
        Destroy(gameObject);
    }
}
