/*
 * Gives a button press feedback. On pointer down it fires the serialized event and shrinks its
 * RectTransform to 95% while go is active. Pointer up or exit restores the size recorded in Awake.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetScale : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public GameObject go;
    public float interval = 0.1f;

    private bool isPointDown = false;
    private float lastInvokeTime = 0;
    [SerializeField] private UnityEvent m_OnLongpress = new UnityEvent();
    private float oldWidth;
    private float oldHeight;

    private Image imgButton;

    private Animation ani;


    private void Awake()
    {
        // The original size is read once here. Later size changes made elsewhere are undone on
        // release.
        oldWidth = gameObject.GetComponent<RectTransform>().sizeDelta.x;
        oldHeight = gameObject.GetComponent<RectTransform>().sizeDelta.y;
    }


    private void Start()
    {
        
    }

    bool isActive = false;




    private void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The event fires at the moment of the press, not after holding.
        m_OnLongpress.Invoke();
        isPointDown = true;
        isActive = true;
        if (go != null && go.activeInHierarchy)
        {
            // For example, 200 by 100 becomes 190 by 95.
            float w = oldWidth * 0.95f;
            float h = oldHeight * 0.95f;
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        }

        lastInvokeTime = Time.time;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isActive = false;
            if (go != null && go.activeInHierarchy)
            {
            // The restore is skipped when go is null or inactive, so a button shrunk earlier keeps
            // 95% until a release happens while go is active.
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(oldWidth, oldHeight);
        }
        isPointDown = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isActive = false;
            if (go != null && go.activeInHierarchy)
            {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(oldWidth, oldHeight);
        }
        isPointDown = false;
    }
}
