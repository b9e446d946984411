/*
 * Caches the Button on this GameObject on Awake; Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinuousButton : MonoBehaviour
{
    private Button button;
    private Button.ButtonClickedEvent buttonClickedEvent;

    void Awake()
    {
        button = transform.GetComponent<Button>();
    }

    void Update()
    {
    }

}
