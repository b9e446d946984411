/*
 * Moves the camera every frame. While a target is set, the camera eases toward the target position
 * plus its own start position. Otherwise, when IsCanControol is true, a held mouse button or touch
 * drags it on the x-z plane. isDown records whether the last frame was a valid drag, so the first
 * frame of a press only sets lastPos and does not move the camera.
 */
using UnityEngine;

/// <summary>
/// 触屏控制（挂在主相机上）：拖动相机、跟随目标
/// </summary>
public class AndroidTouch : MonoBehaviour
{
    public static AndroidTouch Instance;
    public static float mx;         //手指本帧移动的x
    public static float my;         //手指本帧移动的y
    public bool IsCanControol;      //能否操作（教学中和界面打开时锁住）
    const float Speed = 0.05f;      //拖动速度
    Transform target;               //相机跟随的目标
    Vector3 offset;                 //相机相对注视点的位置
    Vector3 lastPos;
    bool isDown;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        offset = transform.position;
    }

    /// <summary>
    /// 相机跟随目标，null 停止跟随
    /// </summary>
    public void SetTransform(Transform t)
    {
        target = t;
    }

    void Update()
    {
        bool down = Input.GetMouseButton(0);
        if (target != null)
        {
            // Lerp with deltaTime * 5 closes about a twelfth of the gap per frame at 60 fps.
            transform.position = Vector3.Lerp(transform.position, target.position + offset, Time.deltaTime * 5);
        }
        else if (IsCanControol && down)
        {
            Vector3 pos = Input.mousePosition;
            if (isDown)
            {
                mx = pos.x - lastPos.x;
                my = pos.y - lastPos.y;
                transform.position -= new Vector3(mx, 0, my) * Speed;
            }
            lastPos = pos;
        }
        isDown = down && target == null && IsCanControol;
    }
}
