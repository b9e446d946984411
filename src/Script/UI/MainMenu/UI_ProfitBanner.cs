/*
 * Keeps the menu banner's profit-per-minute, cash and diamond labels in step with GameData by
 * rewriting them at start and on every fixed-timestep tick, and shows or hides a fire object from
 * the ad counter.
 */
using CognitioConsulting.Numerics;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UI_ProfitBanner : MonoBehaviour
{
    public GameObject fire;
    public static UI_ProfitBanner instance;
    void Awake()
    {
        instance = this;
        fire.SetActive(false);
    }

    void OnEnable()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        LoadAndRefresh();
    }

    void FixedUpdate()
    {
        LoadAndRefresh();
    }

    // Update is called once per frame
    void Update()
    {
        // Only adTimes values 2 and 1 change the fire object; any other value leaves it as it was.
        if (fire.activeInHierarchy==false&&GameData.Instance.adTimes==2)
        {
            fire.SetActive(true);
        }
        else if(fire.activeInHierarchy == true && GameData.Instance.adTimes == 1)
        {
            fire.SetActive(false);
        }
    }
    public Text perMinProfit;
    public Text cashText;
    public Text diamondText;
    public void LoadAndRefresh()
    {
        // The profit goes through its string form into BigDecimal so the fraction is dropped
        // before formatting.
        perMinProfit.text = FormatChange.instance.NumberFormatChange(BigDecimal.Parse(GameData.instance.ProfitPerMin().ToString()).GetWholePart().ToString());
        cashText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Cash.ToString());
        diamondText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Diamond.ToString());
    }

}
