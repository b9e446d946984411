/*
 * Holds an advertisement grade and derives its cost and vehicle flow from it; Awake publishes the
 * instance through the static advertisementData property.
 */
using System.Numerics;
using UnityEngine;

public class AdvertisementData : MonoBehaviour
{
    private static AdvertisementData advertisementData1;
    public static AdvertisementData advertisementData
    {
        get { return advertisementData1; }
        set { advertisementData1 = value; }
    }

    public BigInteger cost;
    public int grade;
    public float vehicleFlow;

    private void Awake()
    {
        advertisementData = this;
    }

    public BigInteger Cost()
    {
        // Grade 3 gives 2^3 + 1 = 9.
        cost = BigInteger.Pow(2, grade) + 1;
        return cost;
    }

    public float VehicleFlow()
    {
        // Grade 3 gives 2 * 0.8 + 8 = 9.6.
        vehicleFlow = (grade - 1f) * 0.8f + 8f;
        return vehicleFlow;
    }
}
