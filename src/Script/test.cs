/*
 * Collects small experiments: pointer and mouse event logging, two shuffles, scientific-notation
 * formatting, decimal parsing, two coroutines and an age sort. Nothing in it calls these helpers,
 * and Awake and Update are empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;

public class test : MonoBehaviour,IPointerClickHandler,IPointerDownHandler,IPointerUpHandler
{

    NavMeshSurface navMeshSurface;

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("OnPointerClick");
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("OnPointerDown");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("OnPointerUp");
    }

    private void OnMouseDown()
    {
        Debug.Log("OnMouseDown");
    }

    /// <summary>
    /// Shuffles in place by swapping each slot with a random slot anywhere in the array, and
    /// returns the same array instance. The int version of Random.Range excludes its max, so index
    /// stays in range.
    /// </summary>
    public int[] GetRandomNum(int[] num)
    {
        for (int i = 0; i < num.Length; i++)
        {
            int a = num[i];
            int index = UnityEngine.Random.Range(0, num.Length);
            num[i] = num[index];
            num[index] = a;
        }
        return num;
    }

    private List<T> RandomSort<T>(List<T> list)
    {
        var random = new System.Random();
        var newList = new List<T>();
        foreach (var item in list)
        {
            // Each item goes to a random position from 0 to Count, so the input list is left
            // unchanged and a new shuffled list is returned.
            newList.Insert(random.Next(newList.Count + 1), item);
        }
        return newList;
    }
    private void Awake()
    {
        
    }
    /// <summary>
    /// Scales the absolute value into [1,10) while counting the exponent. For example, 12345
    /// becomes 1.2345 with exponent 4, giving "1.23E+004". Zero skips the loop and gives
    /// "0.00E+000".
    /// </summary>
    public static string ScientificNotation(double num)
    {
        double temp = Math.Abs(num);
        int exponent = 0;
        while (temp >= 10d || (temp < 1d && temp != 0))
        {
            if (temp >= 10d)
            {
                temp = temp / 10;
                exponent++;
            }
            else
            {
                temp = temp * 10;
                exponent--;
            }
        }
        return (num >= 0 ? "" : "-") + ReturnBef(temp) + "E" + ReturnAft(exponent);
    }
    /// <summary>
    /// Truncates to two decimals by reading characters rather than rounding. "1.2345" gives "1.23",
    /// "1.5" gives "1.50" and "5" gives "5.00".
    /// </summary>
    public static string ReturnBef(double bef)
    {
        if (bef.ToString() != null)
        {
            char[] digits = bef.ToString().ToCharArray();
            switch (digits.Length)
            {
                case 1:
                    return digits[0] + "." + "00";
                case 2:
                    return digits[0] + "." + "00";
                case 3:
                    return digits[0] + "." + digits[2] + "0";
                default:
                    return digits[0] + "." + digits[2] + digits[3];
            }
        }
        return "000";
    }

    /// <summary>
    /// Pads the exponent to three digits with a sign, for example 4 gives "+004" and -12 gives
    /// "-012". Longer values are written in full.
    /// </summary>
    public static string ReturnAft(int aft)
    {
        if (aft.ToString() != null)
        {
            string text;
            char[] digits;
            int abs = Math.Abs(aft);
            digits = abs.ToString().ToCharArray();
            switch (digits.Length)
            {
                case 1:
                    text = "00" + digits[0];
                    break;
                case 2:
                    text = "0" + digits[0] + digits[1];
                    break;
                default:
                    abs = Math.Abs(aft);
                    text = abs.ToString();
                    break;
            }
            return (aft >= 0 ? "+" : "-") + text;
        }
        return "+000";
    }

    /// <summary>
    /// Both branches parse with NumberStyles.Float, which accepts an exponent such as "1.5E3". The
    /// result is rounded to four places, so "1.234567" gives 1.2346.
    /// </summary>
    private decimal ChangeToDecimal(string strData)
    {
        decimal temp = new decimal(0, 0, 0, false, 1);
        if (strData.Contains("E"))
        {
            temp = Convert.ToDecimal(
            decimal.Parse(strData.ToString(), System.Globalization.NumberStyles.Float));
        }
        else
        {
            temp = Convert.ToDecimal(
                    decimal.Parse(strData.ToString(), System.Globalization.NumberStyles.Float));
        }

        return Math.Round(temp, 4);
    }

    float mbox;

    IEnumerator MoveToPosition()
    {
        // Reads mbox before the wait, so the logged value is the one from when the coroutine
        // started.
        float id = mbox;
        yield return new WaitForSeconds(0.5f);
        Debug.Log("id::::::::::::::::" + id);
    }

    
    Vector3 pos;

    IEnumerator MoveForward(GameObject customer)
    {
        while (customer.transform.localPosition != pos)
        {
            // Moves 10 units per second. MoveTowards lands exactly on the target once it is within
            // one step, so the loop ends.
            customer.transform.localPosition = Vector3.MoveTowards(customer.transform.localPosition,pos,10*Time.deltaTime);
            yield return 0;
        }
    }

    public class Person
    {
        private string name;
        public int age;
        public Person(string _name, int _age)
        {
            this.name = _name;
            this.age = _age;
        }
    }

    public class CComparer : IComparer<Person>
    {
        /// <summary>
        /// Orders people by ascending age. People of equal age compare as equal.
        /// </summary>
        public int Compare(Person left, Person right)
        {
            if (left.age > right.age)
            {
                return 1;
            }
            else if (left.age == right.age)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
    public void TestListSort()
    {
        List<Person> listA = new List<Person>();
        listA.Add(new Person("阿强", 21));
        listA.Add(new Person("阿美", 8));
        listA.Add(new Person("老周", 18));
        listA.Add(new Person("阿杰", 38));
        // Sorts in place, giving ages 8, 18, 21, 38.
        listA.Sort(new CComparer());
        foreach (Person item in listA)
        {
            item.ToString();
        }
    }
    void Update()
    {

    }
}
