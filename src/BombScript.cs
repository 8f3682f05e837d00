using UnityEngine;

/// <summary>
/// A dropped bomb: once TriggerFire is set it falls for fallTime seconds (shrinking to half its
/// size as it drops away), then explodes. The blast deals Constant.BOMB_DAMAGE to every enemy and
/// boss part lying within blastRadius of it (x and y; height does not count), and the bomb goes.
/// The bomb object carries a Collider, which boss parts are handed as the blast.
/// </summary>
public class BombScript : MonoBehaviour
{
    public bool TriggerFire = false;
    public float fallTime = 1f;
    public float blastRadius = 60f;

    private float fallen;
    private Vector3 dropScale;

    void Update()
    {
        if (!TriggerFire)
        {
            return;
        }
        if (fallen == 0)
        {
            dropScale = transform.root.localScale;
        }
        fallen += Time.deltaTime;
        transform.root.localScale = dropScale * (1f - 0.5f * Mathf.Min(fallen / fallTime, 1f));
        if (fallen >= fallTime)
        {
            Explode();
        }
    }

    private void Explode()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
        {
            if (IsUnderBlast(enemy))
            {
                enemy.GetComponentInChildren<EnemyScript>().TakeDamage(Constant.BOMB_DAMAGE);
            }
        }
        foreach (GameObject part in GameObject.FindGameObjectsWithTag("BossPart"))
        {
            TankPartCollision tankPart = part.GetComponent<TankPartCollision>();
            if (tankPart != null && IsUnderBlast(part))
            {
                tankPart.onBombCollisionEffect(collider);
            }
        }
        Destroy(transform.root.gameObject);
    }

    private bool IsUnderBlast(GameObject target)
    {
        Vector3 offset = target.transform.position - transform.position;
        offset.z = 0;
        return offset.magnitude <= blastRadius;
    }
}
