using UnityEngine;

/// <summary>
/// The fuel tank (saved in PlayerPrefs): 100 units when full, a mission needs 20.
/// </summary>
public class FuelManager : MonoBehaviour
{
    private const float MAX_FUEL = 100f;
    private const float FUEL_PER_MISSION = 20f;

    /// <summary>
    /// Fuel as a 0..1 fraction; 1 means full.
    /// </summary>
    public static float FuelPercentage
    {
        get { return PlayerPrefs.GetFloat("Fuel", 0f) / MAX_FUEL; }
    }

    public static bool HasEnoughFuelToPlay()
    {
        return PlayerPrefs.GetFloat("Fuel", 0f) >= FUEL_PER_MISSION;
    }

    public void FillFuelInstanceBased()
    {
        PlayerPrefs.SetFloat("Fuel", MAX_FUEL);
    }
}
