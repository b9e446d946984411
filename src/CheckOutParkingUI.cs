/*
 * On mouse release over the parking lot, tutorial step 14 hides the "silengzhui" child, opens the
 * parking screen and advances to step 15. Otherwise, with touch control on and no screen open
 * (OpenUIID -1), it only records the parking screen as open.
 */
using UnityEngine;

/// <summary>
/// 停车场（MarketManager.Parking）：点中后打开停车场界面；教学第14步点停车场进入第15步
/// </summary>
public class CheckOutParkingUI : MonoBehaviour
{
    private void OnMouseUp()
    {
        if (Teach.Instance.CurTeachStatus == 14)
        {
            transform.Find("silengzhui").gameObject.SetActive(false);
            UICalledManager.Instance.OpenUIID = UICalledManager.UI_PARKING;
            UICalledManager.Instance.CallParking();
            Teach.Instance.SetStatus(15, 1);
        }
        else if (AndroidTouch.Instance.IsCanControol && UICalledManager.Instance.OpenUIID == -1)
        {
            UICalledManager.Instance.OpenUIID = UICalledManager.UI_PARKING;
        }
    }
}
