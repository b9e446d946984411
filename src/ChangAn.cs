/*
 * Makes a UI element a hold-to-repeat button. Pressing fires m_OnLongpress at once, and Update
 * fires it again every interval seconds while the pointer stays down, until release or exit.
 * During a press, and only while go is active in the hierarchy, the element shrinks to 95% of the
 * size cached in Awake and a pooled flash spawns over go, growing and fading. The pointer handlers
 * and Update share isPointDown, isActive and lastInvokeTime. Release, exit, or go turning inactive
 * restores the original size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ChangAn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    /// <summary>
    /// Anchor for the flash position; while null, no flash spawns and the size never changes.
    /// </summary>
    public GameObject go;

    [SerializeField]
    private UnityEvent m_OnLongpress = new UnityEvent();    //长按事件
    public float interval = 0.1f;                     //每次间隔时间s

    private bool isPointDown;                       //是否按下
    /// <summary>
    /// Update fires again only once more than interval seconds have passed since this time.
    /// </summary>
    private float lastInvokeTime;
    private float oldWidth;
    private float oldHeight;

    private Image imgButton;
    private Animation ani;

    private bool isActive;

    private void Awake()
    {
       


        // Cached before any press so that every restore returns to this size, not to an already
        // shrunk one.
        oldWidth = gameObject.GetComponent<RectTransform>().sizeDelta.x;
        oldHeight = gameObject.GetComponent<RectTransform>().sizeDelta.y;
    }



    void Start()
    {
        
    }


    /// <summary>
    /// The flash sits hidden at zero scale for 0.1 s. It then grows to 1.5x over 0.5 s while alpha
    /// falls linearly (alpha is 0.5 at 0.25 s), and is finally scaled to zero and deactivated.
    /// </summary>
    IEnumerator CreateButtonFlash()
    {



        //Instantiate
        Transform ButtonFlash = FamilyManager.Instance.SpawnPool.Spawn("ButtonFlash1");
        ButtonFlash.localScale = new Vector3(0, 0, 0);
        ButtonFlash.SetParent(AddUI.instance.Canvas.transform);
        ButtonFlash.GetComponent<RectTransform>().position = go.GetComponent<RectTransform>().position;

        var co = ButtonFlash.GetComponent<Image>().color;
        co.a = 1;
        ButtonFlash.GetComponent<Image>().color = co;

        //延迟
        yield return new WaitForSeconds(0.1f);

        //放大并回收
        iTween.ScaleTo(ButtonFlash.gameObject, Vector3.one * 1.5f, 0.5f);

        float time = 0;
        while (time < 0.5f)
        {
            co = ButtonFlash.GetComponent<Image>().color;
            co.a = 1 - time / 0.5f;
            ButtonFlash.GetComponent<Image>().color = co;
            time += Time.deltaTime;
            yield return 0;
        }

        iTween.ScaleTo(ButtonFlash.gameObject, Vector3.one * 0, 0);
        ButtonFlash.gameObject.SetActive(false);

    }


    private void Update()
    {
        //"长按"事件
        if (isPointDown && Time.time - lastInvokeTime > interval)
        {
            if (isActive && go != null)
            {
                StartCoroutine("CreateButtonFlash");
            }
            // With interval 0.1, a 0.35 s hold fires at the press and then at about 0.1, 0.2 and
            // 0.3 s; the exact times follow frame timing because the test is strictly greater than
            // interval.
            m_OnLongpress.Invoke();
            lastInvokeTime = Time.time;
        }

        //优化
        if (go != null && !go.activeInHierarchy)
        {
            // Restores the size if go was deactivated mid-press, because Up and Exit skip the
            // restore while go is inactive.
            if (isActive)
            {
                isActive = false;

                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(oldWidth, oldHeight);
            }
        }

    }


    #region 鼠标事件
    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        m_OnLongpress.Invoke();
        isPointDown = true;
        isActive = true;

        if (go != null && go.activeInHierarchy)
        {

            StartCoroutine("CreateButtonFlash");

            float newWidth = oldWidth * 0.95f;
            float newHeight = oldHeight * 0.95f;



            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(newWidth, newHeight);
        }

        lastInvokeTime = Time.time;
    }

    /// <summary>
    /// 抬起
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        isActive = false;

        if (go != null && go.activeInHierarchy)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(oldWidth, oldHeight);
        }
        isPointDown = false;

    }


    /// <summary>
    /// 离开
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(PointerEventData eventData)
    {
        isActive = false;
        if (go != null && go.activeInHierarchy)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(oldWidth, oldHeight);
        }
        isPointDown = false;

    }
    #endregion
}
