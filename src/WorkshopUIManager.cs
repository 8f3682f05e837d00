using UnityEngine;

/// <summary>
/// The workshop's helicopter view and the loadout enums. NONE is last, so a new player's saved
/// rocket and bomb (0) are the first kinds, which index misslePrefabs and bombPrefabs.
/// </summary>
public class WorkshopUIManager : MonoBehaviour
{
    public enum RocketType { ROCKET, NONE }

    public enum BombType { BOMB, NONE }

    public enum ExtraSlot { BOMB, MISSLE, NONE }

    public enum SlotType { SLOT1, SLOT2, SLOT3, SLOT4 }

    /// <summary>
    /// One model per StoreHeliType, in its order: LITTLEBIRD, KAWASAKI, HIND, APACHE.
    /// </summary>
    public GameObject[] helicopters;

    public void HeliView(StoreUIManager.StoreHeliType heli)
    {
        for(int i = 0; i < helicopters.Length; i++)
        {
            helicopters[i].SetActive(i == (int)heli);
        }
    }
}
