using UnityEngine;

/// <summary>
/// A boss carrying laser guns; a SecondaryCannon under it hands it its beam.
/// </summary>
public class BossScript : MonoBehaviour
{
    public GameObject Laser;
}
