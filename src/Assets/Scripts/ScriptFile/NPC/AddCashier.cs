using UnityEngine;
using UnityEngine.UI;

public class AddCashier : MonoBehaviour
{
    public Text costText;
    public Button addButton;
    public Sprite[] buttonImage;

    // Start is called before the first frame update
    void Start()
    {
        // This replaces any Inspector assignment. Find returns null for a missing path, and
        // GetComponent then throws.
        costText = GameObject.Find("bt_employ/costText").GetComponent<Text>();
        addButton = GameObject.Find("bt_employ").GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
