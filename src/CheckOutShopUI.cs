/*
 * Opens a shop-area panel when this object is clicked, taking the area from the name of its
 * parent's parent. Awake adds a BoxCollider so that OnMouseUp can fire. That path serves ordinary
 * tutorial states and calls UICalledManager.CallArea. OnPointerClick handles only tutorial states
 * 34, 40 and 49, and it only sets OpenUIID. Both paths do nothing while another panel is open
 * (OpenUIID not -1).
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;

public class CheckOutShopUI : MonoBehaviour,IPointerClickHandler {

    private bool isMouseEnter;
	private GameObject box;
    // Use this for initialization
    void Awake () {
        this.gameObject.AddComponent<BoxCollider>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnMouseEnter()
    {
        isMouseEnter = true;
    }

    private void OnMouseExit()
    {
        isMouseEnter = false;
    }

    private void Show()
    {
        if (box == null)
            return;
        box.SetActive(true);
    }

    private void Hide()
    {
        if (box == null)
            return;
        box.SetActive(false);
    }

    private void OnMouseUp()
    {
        // Tutorial states 34 and 40 through 49 belong to the pointer-click path, so the mouse path
        // ignores them.
        if (Teach.Instance.CurTeachStatus == 49 || Teach.Instance.CurTeachStatus == 34 || (Teach.Instance.CurTeachStatus >= 40 && Teach.Instance.CurTeachStatus < 49))
        {
            return;
        }

        // Every state below 8 and each listed state also blocks opening.
        if(Teach.Instance.CurTeachStatus <8  ||  Teach.Instance.CurTeachStatus == 10 || Teach.Instance.CurTeachStatus == 11 || Teach.Instance.CurTeachStatus == 12
            || Teach.Instance.CurTeachStatus == 13 || Teach.Instance.CurTeachStatus == 14 ||Teach.Instance.CurTeachStatus == 20 ||Teach.Instance.CurTeachStatus == 29 || Teach.Instance.CurTeachStatus == 23 
            || Teach.Instance.CurTeachStatus == 26 || Teach.Instance.CurTeachStatus == 25 ||Teach.Instance.CurTeachStatus == 28 ||Teach.Instance.CurTeachStatus == 27|| Teach.Instance.CurTeachStatus == 22
            || Teach.Instance.CurTeachStatus == 21 || Teach.Instance.CurTeachStatus == 16 || Teach.Instance.CurTeachStatus == 31|| Teach.Instance.CurTeachStatus == 32
            || Teach.Instance.CurTeachStatus == 33 || Teach.Instance.CurTeachStatus == 35 || Teach.Instance.CurTeachStatus == 39 || Teach.Instance.CurTeachStatus == 36)
            return;

        // -1 means no panel is open, so only one panel opens at a time.
        if(UICalledManager.Instance.OpenUIID != -1)
            return;


        // A 7-character name maps to area 10; otherwise the character at index 5 is the area
        // digit, e.g. a 6-character name ending in 3 gives UI_AREA_0 + 3. CallArea parses
        // everything from index 5 on, so a 7-character name passes its last two characters as one
        // number.
        if (transform.parent.parent.name.Length == 7)
        {
            UICalledManager.Instance.OpenUIID = UICalledManager.UI_AREA_10;
        }
        else
        {
            int index = int.Parse(transform.parent.parent.name.Substring(5, 1));
            UICalledManager.Instance.OpenUIID = UICalledManager.UI_AREA_0 + index;

        }
        UICalledManager.Instance.CallArea(int.Parse(transform.parent.parent.name.Substring(5)));

    }


    #region 鼠标点击交互
    public void OnPointerClick(PointerEventData eventData)
    {
        // States 41 to 48 are ignored; of the rest, only 34, 40 and 49 pass the next check.
        if (Teach.Instance.CurTeachStatus >= 41 && Teach.Instance.CurTeachStatus < 49)
        {
            return;
        }
        if (Teach.Instance.CurTeachStatus != 49 && Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40)
        {
            return;
        }

        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }

        Debug.Log("教学后开启商铺专区");
        Debug.Log("是这里了.. " + "  " +  transform.parent.parent.name.Length + " name:" + transform.parent.parent.name);

        if (transform.parent.parent.name.Length == 7)
        {
            UICalledManager.Instance.OpenUIID = UICalledManager.UI_AREA_10;
        }
        else
        {
            int index = int.Parse(transform.parent.parent.name.Substring(5, 1));
            Debug.Log("index:::" + index);
            UICalledManager.Instance.OpenUIID = UICalledManager.UI_AREA_0 + index;

        }
        Debug.Log("是这里了222..   " + UICalledManager.Instance.OpenUIID);
    }
    #endregion
}
