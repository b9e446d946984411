/*
 * Keeps a static reference set in Awake and turns a BigInteger into whole-number text with digit
 * grouping.
 */
using UnityEngine;
using System.Numerics;

public class NumberFormat : MonoBehaviour
{
    public static NumberFormat format;

    public static NumberFormat instance
    {
        get
        {
            return format;
        }
        set
        {
            format = value;
        }
    }

    void Awake()
    {
        instance = this;
    }
    public string FormatNum(BigInteger num)
    {
        //不保留小数, 每三位一逗号
        return num.ToString("N0");
    }
}
