/*
 * Each call to changeMarket hides the current entry and shows the next one, starting from index 0
 * and stopping once index reaches 10.
 */
using UnityEngine;

public class ChangeMarket : MonoBehaviour
{
    public GameObject[] market;
    private int index;

    private void Awake()
    {

    }

    public void changeMarket()
    {
        if (index < 10)
        {
            market[index].SetActive(false);
            index++;
            market[index].SetActive(true);
        }
    }


    // Update is called once per frame
    private void Update()
    {
       
    }

}
