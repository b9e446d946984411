/*
 * Turns a digit string into short display text for currency. Strings under 8 digits get thousands
 * separators once the value is 100 or more. Longer strings keep only their leading two to four
 * digits, divide them by 100 and add a suffix for that length range. The input is never parsed
 * whole, so a number of any length can be shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class FormatChange : MonoBehaviour
{
    public static FormatChange instance;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// 金币数量
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public string NumberFormatChange(string n)
    {
        // Expects a non-empty string of digits, because float.Parse rejects an empty string.
        int count = n.Length;
        if (count >= 0 && count < 8)
        {
            // For example "1234567" becomes "1,234,567" and "99" is returned unchanged. Separators
            // follow the current culture.
            if (float.Parse(n) >= 100)
            {
                return string.Format("{0:N0}", float.Parse(n));
            }
            else
            {
                return n;
            }

        }
        else if (count >= 8 && count < 9)
        {
            // Only length 8 uses M. For "12345678", four digits are removed to leave "1234", and
            // 1234/100 gives "12.34M".
            return string.Format("{0:F}", double.Parse(n.Remove(count - 4, 4)) / 100d) + "M";
        }
        else if (count >= 9 && count < 12)
        {
            // Each suffix covers three lengths: 9 digits give 0.xx, 10 give x.xx and 11 give
            // xx.xx. For "1234567890", seven digits are removed to leave "123", giving "1.23B".
            // Later branches follow the same pattern, each removing three more digits.
            return string.Format("{0:F}", double.Parse(n.Remove(count - 7, 7)) / 100D) + "B";
        }
        else if (count >= 12 && count < 15)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 10, 10)) / 100D) + "T";
        }
        else if (count >= 15 && count < 18)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 13, 13)) / 100D) + "q";
        }
        else if (count >= 18 && count < 21)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 16, 16)) / 100D) + "Q";
        }
        else if (count >= 21 && count < 24)
        {
            // Dividing by the int 100 promotes it to double, so this gives the same result as
            // 100d.
            return string.Format("{0:F}", double.Parse(n.Remove(count - 19, 19)) / 100) + "s";
        }
        else if (count >= 24 && count < 27)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 22, 22)) / 100) + "S";
        }
        else if (count >= 27 && count < 30)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 25, 25)) / 100) + "o";
        }
        else if (count >= 30 && count < 33)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 28, 28)) / 100) + "N";
        }
        else if (count >= 33 && count < 36)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 31, 31)) / 100) + "d";
        }
        else if (count >= 36 && count < 39)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 34, 34)) / 100) + "U";
        }
        else if (count >= 39 && count < 42)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 37, 37)) / 100) + "D";
        }
        else if (count >= 42 && count < 45)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 40, 40)) / 100) + "Td";
        }
        else if (count >= 45 && count < 48)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 43, 43)) / 100) + "qd";

        }
        else if (count >= 48 && count < 51)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 46, 46)) / 100) + "Qd";
        }
        else if (count >= 51 && count < 54)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 49, 49)) / 100) + "sd";
        }
        else if (count >= 54 && count < 57)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 52, 52)) / 100) + "Sd";
        }
        else if (count >= 57 && count < 60)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 55, 55)) / 100) + "Od";
        }
        else if (count >= 60 && count < 63)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 58, 58)) / 100) + "Nd";
        }
        else if (count >= 63 && count < 66)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 61, 61)) / 100) + "V";
        }
        else if (count >= 66 && count < 69)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 64, 64)) / 100) + "Uv";
        }
        else if (count >= 69 && count < 72)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 67, 67)) / 100) + "Dv";
        }
        else if (count >= 72 && count < 75)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 70, 70)) / 100) + "Tv";
        }
        else if (count >= 75 && count < 78)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 73, 73)) / 100) + "qv";
        }
        else if (count >= 78 && count < 81)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 76, 76)) / 100) + "Qv";
        }
        else if (count >= 81 && count < 84)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 79, 79)) / 100) + "sv";
        }
        else if (count >= 84 && count < 87)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 82, 82)) / 100) + "Sv";
        }
        else if (count >= 87 && count < 90)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 85, 85)) / 100) + "Ov";
        }
        else if (count >= 90 && count < 93)
        {
            return string.Format("{0:F}", double.Parse(n.Remove(count - 88, 88)) / 100) + "Nv";
        }
        else if (count >= 93)
        {
            // Lengths of 93 digits and more return a fixed label instead of a number.
            return "巨量";
        }
        return null;
    }
}
