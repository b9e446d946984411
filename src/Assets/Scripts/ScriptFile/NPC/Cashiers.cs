/*
 * Caches four on-screen Text labels when the component starts, finding each by scene object name;
 * the sprite arrays and prefab are assigned in the Inspector instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cashiers : MonoBehaviour
{
    [HideInInspector]
    public Text gradeText;
    [HideInInspector]
    public Text costText;
    [HideInInspector]
    public Text serverdText;
    [HideInInspector]
    public Text waitNum;
    public Sprite[] costImage;
    public Sprite[] bg;
    public GameObject employPrefab;

    private void Start()
    {
        // Find returns null for missing or inactive objects, and GetComponent would then throw, so
        // each named object must be active when Start runs.
        gradeText = GameObject.Find("cashierEmploy/grade").GetComponent<Text>();
        costText = GameObject.Find("bt_update/costText").GetComponent<Text>();
        serverdText = GameObject.Find("perMinText").GetComponent<Text>();
        waitNum = GameObject.Find("waitNum").GetComponent<Text>();
    }
}
