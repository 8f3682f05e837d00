/*
 * Handles damage to one part of a multi-part tank. Player bullets and bombs reduce its health,
 * with a hit effect and sound, and bullets also flash it red. The first time health reaches zero
 * it plays a pooled death animation, stops its cannon and raises a static event. Head parts ignore
 * damage until every claw child is inactive.
 */
using UnityEngine;
using System.Collections;

public class TankPartCollision : MonoBehaviour {

    private const float MAX_HEALTH = 100;

    /// <summary>
    /// Raised once per part, when its health first reaches zero.
    /// </summary>
    public static event System.Action onPartDestroyedEvent;

    public float BASE_HEALTH;
    /// <summary>
    /// This starting value is overwritten in `Start`.
    /// </summary>
    private float CurrentHealth = MAX_HEALTH;
    public DTO.UnitMetaInfo mMetaIfo;

    bool isDestroyed = false;
    public bool isHead = false;

    private int clawCount = 2;

    [SerializeField]
    private GameObject Claw;

    [Range(0, 1.0f)]
    public float healthPercentage= 0.1f;

    public HitAnimationHandler hitAnimationPrefab;
    public tk2dSpriteAnimator deathAnimation;

    public Vector3 blastOffset;

	private Color clrOrig;
	
	void Start () {

        tk2dSprite sprite = GetComponent<tk2dSprite>();
        if (sprite != null)
        {
            clrOrig = sprite.color;
        }
        // The pool is created here because `getDeathAnimation` spawns from it later.
        ObjectPool.CreatePool<tk2dSpriteAnimator>(deathAnimation);

        // Health scales with a level index of (episode - 1) × 10 + level, so episode 2, level 3
        // uses index 13. The result is times 50 and `healthPercentage`, and is also added to the
        // shared boss health.
        Constant.BossHealth += CurrentHealth =  Constant.getEnemyHealth((Constant.CURRENT_EP - 1) * 10 + Constant.CURRENT_LVL) * 50 * healthPercentage;
	}
	
	void Update ()
    {
        // Waking the rigidbody every frame keeps trigger stay callbacks firing even when the part
        // is at rest.
        if (gameObject.rigidbody != null)
            gameObject.rigidbody.WakeUp();
	}

    public void OnTriggerStay(Collider colObject)
    {
        if (colObject.gameObject.tag.Equals(Constant.TAG_PLAYER))
        {
            print("colliding with player TANK PARTTT");

            PlayerCollisionScript script = colObject.gameObject.GetComponent<PlayerCollisionScript>();
            // This runs for every physics step the player overlaps the part, so damage builds up
            // while contact lasts.
            script.damagePlayer(1);
        }
        
    }

	public void OnTriggerEnter(Collider colObject)
    {
        // Parts without a rigidbody ignore every hit.
        if (gameObject.rigidbody != null)
        {
            PlayerBullet bullet = colObject.gameObject.GetComponent<PlayerBullet>();
            if (bullet != null)
            {
                if (!bullet.isPlayerBullet)
                    return;
                

                // Normal bullets are recycled on impact, while laser bullets stay active.
                if (!bullet.isLaser)
                    colObject.gameObject.GetComponent<PlayerBullet>().Recycle();
                else
                {
                }
                // A head takes no damage. Once all claws are gone, a hit clears `isHead`, but that
                // hit still returns without damage, so only later hits count.
                if (isHead)
                {
                    if (areClawsDestoryed())
                        isHead = false;
                    return;
                }
                
                if (hitAnimationPrefab != null)
                {
                    Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
                    GameObject hitEffect = ObjectPool.Spawn<HitAnimationHandler>(hitAnimationPrefab, colObject.transform.position).gameObject;
                    // Moving the effect 0.5 units toward negative z draws it in front of the part.
                    hitEffect.transform.Translate(0, 0, -0.5f);
                }
                hitColorFlash();

                CurrentHealth -= bullet.DAMAGE;
                if (CurrentHealth <= 0)
                {
                    // The `isDestroyed` guard makes death handling run once, even when hits keep
                    // arriving at zero or negative health.
                    if (!isDestroyed)
                    {
                        if (deathAnimation != null)
                        {
							tk2dSpriteAnimator anim = getDeathAnimation();
                            // The handler hides this part and the effect on frames tagged with
                            // events.
                            anim.AnimationEventTriggered = HandleAnimationEvent;
                            anim.PlayFrom(0);
                        }


                        isDestroyed = true;
                        Cannon cannon = gameObject.GetComponent<Cannon>();
                        if (cannon != null)
                        {
                            cannon.triggerOff();
                            if (cannon.laserInstace != null)
                                cannon.laserInstace.gameObject.SetActive(false);
                        }

                        // Stops the red flash coroutine so it cannot recolor a destroyed part.
                        StopAllCoroutines();

                        
                        if (onPartDestroyedEvent != null)
                            onPartDestroyedEvent();
                    }
                }
            }
            else if (colObject.gameObject.tag.Equals("Bomb"))
            {
            }
        }
    }

    /// <summary>
    /// Applies bomb damage with the same head, effect and death rules as a bullet hit, but without
    /// the red flash.
    /// </summary>
    public void onBombCollisionEffect(Collider colObject)
    {
        if (isHead)
        {
            if (areClawsDestoryed())
                isHead = false;
            return;
        }

        if (hitAnimationPrefab != null)
        {
            Constant.getSoundManager().playSound(Constant.Sounds.PLAYERHIT);
            GameObject hitEffect = ObjectPool.Spawn<HitAnimationHandler>(hitAnimationPrefab, colObject.transform.position).gameObject;
            hitEffect.transform.Translate(0, 0, -0.5f);
        }

        CurrentHealth -= Constant.BOMB_DAMAGE;
        if (CurrentHealth <= 0)
        {
            if (!isDestroyed)
            {
                if (deathAnimation != null)
                {
                    tk2dSpriteAnimator anim = getDeathAnimation();
                    anim.AnimationEventTriggered = HandleAnimationEvent;
                    anim.PlayFrom(0);
                }


                isDestroyed = true;
                Cannon cannon = gameObject.GetComponent<Cannon>();
                if (cannon != null)
                {
                    cannon.triggerOff();
                    if (cannon.laserInstace != null)
                        cannon.laserInstace.gameObject.SetActive(false);
                }

                StopAllCoroutines();


                if (onPartDestroyedEvent != null)
                    onPartDestroyedEvent();
            }
        }
    }

    /// <summary>
    /// Returns true when no direct child of `Claw` is active, including when it has no children.
    /// </summary>
    public bool areClawsDestoryed() 
    {
        foreach (Transform child in Claw.transform)
        {
            if (child.gameObject.activeSelf)
                return false;
        }
        return true;
    }

	public tk2dSpriteAnimator getDeathAnimation()
	{
		// The effect spawns at the part's position plus `blastOffset`.
		tk2dSpriteAnimator deathEffect = ObjectPool.Spawn<tk2dSpriteAnimator>(deathAnimation, gameObject.transform.position + blastOffset);      
		return deathEffect;
	}
	
	private void HandleAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
    {
        tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
        // The animation's frame event strings decide what happens. One deactivates this part, the
        // other deactivates the effect object.
        if (frame.eventInfo.Equals("DisbleRenderOfParent"))
        {
            gameObject.SetActive(false);
        }
        else if (frame.eventInfo.Equals("AnimationEnded"))
        {
            animator.gameObject.SetActive(false);
        }

        // The cannon is turned off on every frame event, not only the tagged ones.
        Cannon cannon = gameObject.GetComponent<Cannon>();
        if (cannon != null)
        {
            cannon.triggerOff();
        }
    }

    private void hitColorFlash() 
	{
		// Stopping running coroutines makes a new hit restart the flash instead of overlapping an
		// earlier one.
		StopAllCoroutines();
		StartCoroutine(colorRedFlash (this.GetComponent<tk2dSprite> ())); 
		
	}

    /// <summary>
    /// Fades toward red for about 0.1 s, then back to the original color over about the same time.
    /// The `t × 10` term maps 0 to 0.1 s onto the 0 to 1 lerp range, so at 0.05 s the color is
    /// halfway.
    /// </summary>
    private IEnumerator colorRedFlash(tk2dSprite spr)
    {
        if (spr != null)
        {
            float t = 0;
            while (t < 0.1f)
            {
                spr.color = Color.Lerp(spr.color, Color.red, t * 10);
                t += Time.deltaTime;
                yield return null;
            }
            while (t > 0)
            {
                spr.color = Color.Lerp(clrOrig, Color.red, t * 10);
                t -= Time.deltaTime;
                yield return null;
            }

            // Ensures the exact original color is restored after frame-time rounding.
            spr.color = clrOrig;
        }
    }
}
