using UnityEngine;

public class loadsdk : MonoBehaviour
{
    void Awake()
    {
        // SDKManager goes on this same object, so this loader also survives scene loads.
        DontDestroyOnLoad(gameObject.AddComponent<SDKManager>().gameObject);
    }

    // Use this for initialization
    void Start()
    {
        Application.LoadLevelAsync("UIScene");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
