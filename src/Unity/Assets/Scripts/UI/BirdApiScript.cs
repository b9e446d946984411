using UnityEngine;

/// <summary>
/// 鸟盟激励视频
/// </summary>
public class BirdApiScript : MonoBehaviour
{
    /// <summary>
    /// 视频奖励的种类（值为 SDKManager.BirdSDK 的编号），名字即统计事件
    /// </summary>
    public enum ADselectvideo
    {
        额外顾客2倍 = 0,
        快速结账 = 2
    }
}
