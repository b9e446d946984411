/*
 * Closing plays a sound, clears the open-UI id, unlocks touch, hides the mask and rechecks tasks
 * before destroying the panel.
 */
using UnityEngine;

/// <summary>
/// 经理界面和办公室界面：关闭回到主界面
/// </summary>
public class UI_Manager : MonoBehaviour
{
    public void Close()
    {
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.CheckTaskComplete();
        Destroy(gameObject);
    }
}
