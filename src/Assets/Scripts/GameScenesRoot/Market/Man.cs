using UnityEngine;

/// <summary>
/// 人物基类：顾客和收银员
/// </summary>
public class Man : MonoBehaviour
{
    /// <summary>
    /// 已创建的顾客数
    /// </summary>
    public static int Id = 0;
    /// <summary>
    /// 顾客模型（由FamilyManager加载）
    /// </summary>
    public static GameObject[] model_type;
    /// <summary>
    /// 0=顾客 1=收银员
    /// </summary>
    public int manType = 0;
}
