using UnityEngine;

/// <summary>
/// A boss carrying laser guns; a SecondaryCannon under it hands it its beam, which the boss hides
/// when it is disabled.
/// </summary>
public class BossScript : MonoBehaviour
{
    public GameObject Laser;

    void OnDisable()
    {
        if (Laser != null)
        {
            Laser.SetActive(false);
        }
    }
}
