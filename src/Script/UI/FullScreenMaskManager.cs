/*
 * Toggles three scene-assigned Image bars. Show colours and shows the top and bottom strips, Show2
 * also covers the middle, and Hide turns all three off.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 全面屏遮罩：界面打开时把屏幕上下多出的部分涂成界面的颜色
/// </summary>
public class FullScreenMaskManager : MonoBehaviour
{
    public static FullScreenMaskManager Instance;
    public Image top;       //上边
    public Image bottom;    //下边
    public Image middle;    //中间（弹窗时整屏变暗）

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 全屏界面：上下两边分别用界面顶部和底部的颜色
    /// </summary>
    public void Show(Color topColor, Color bottomColor)
    {
        top.color = topColor;
        bottom.color = bottomColor;
        top.gameObject.SetActive(true);
        bottom.gameObject.SetActive(true);
        middle.gameObject.SetActive(false);
    }

    /// <summary>
    /// 弹窗：整屏盖一层半透明
    /// </summary>
    public void Show2(Color topColor, Color bottomColor)
    {
        Show(topColor, bottomColor);
        // The middle takes the top colour unchanged, so any see-through dimming depends on the
        // alpha of the colour the caller passes.
        middle.color = topColor;
        middle.gameObject.SetActive(true);
    }

    public void Hide()
    {
        top.gameObject.SetActive(false);
        bottom.gameObject.SetActive(false);
        middle.gameObject.SetActive(false);
    }
}
