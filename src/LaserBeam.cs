using System;
using UnityEngine;
/// <summary>
/// Laser beams with damaging laser.
/// </summary>
public class LaserBeam : MonoBehaviour
{
    /// <summary>
    /// Laser start point.
    /// </summary>
    [Tooltip("Laser instantiate position")]
    public Transform rayBeginPos;
    /// <summary>
    /// Layer mask for enemy to be damage by laser.
    /// </summary>
    [Tooltip("Laser Hit Layer")]
    public LayerMask enemyHitLayer;
    /// <summary>
    /// Laser max size.
    /// </summary>
    [Tooltip("Allocate the The Laser Size")]
    [Range(5, 50)]
    public float maxLaserSize;
    /// <summary>
    /// Laser glow multiplier size.
    /// </summary>
    [Range(1, 20)]
    public float laserGlowMultiplier;
    /// <summary>
    /// The laser hit emitter.
    /// </summary>
    [Space]
    [Tooltip("Emitter when laser collide with Enemy/EnemyHitLayer")]
    public GameObject laserHitEmitter;
    /// <summary>
    /// The laser melt emitter.
    /// </summary>
    [Tooltip("Emitter when laser start firingr")]
    public GameObject laserMeltEmitter;
    /// <summary>
    /// The laser damage to pass to enemy when laser hit in it.
    /// </summary>
    [Tooltip("Laser Damage amount for enemy")]
    public int laserDamage;
    /// <summary>
    /// The laser ray duration.
    /// </summary>
    [Tooltip("Laser Firing Duration")]
    public float rayDuration;
    /// <summary>
    /// The laser glow transform.
    /// </summary>
    [Tooltip("The Laser Glow Sprite")]
    public Transform laserGlow;
    /// <summary>
    /// The laser lerp time.
    /// </summary>
    private float lerpTime = 1f;
    /// <summary>
    /// Can the laser fire.
    /// </summary>
    private bool canFire = true;
    /// <summary>
    /// Is the laser On.
    /// </summary>
    private bool laserOn;
    /// <summary>
    /// The line renderer of laser.
    /// </summary>
    private LineRenderer lineRenderer;
    /// <summary>
    /// Animator for ship surface     
    /// </summary>
    private Animator theAnimator;
    /// <summary>
    /// Length of laser line.
    /// </summary>
    private float length;
    /// <summary>
    /// The current lerp time.
    /// </summary>
    private float currentLerpTime;
    /// <summary>
    /// Spaw hit emitter for laser.
    /// </summary>
    private GameObject hitParticle;
    /// <summary>
    /// Spawn Ship surface melting emitter for laser.
    /// </summary>
    private GameObject meltParticle;
    /// <summary>
    /// The end position for laser.
    /// </summary>
    private Vector2 endPos;
    /// <summary>
    /// Power of the laser, in damage per second.
    /// </summary>
    public float power;
    /// <summary>
    /// The effect.
    /// </summary>
    public GameObject Eff;

    // Use this for initialization
    void Start()
    {
        // The glow starts hidden; Update uses the LineRenderer and Animator fetched here without
        // null checks.
        laserGlow.gameObject.SetActive(false);
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.enabled = false;
        lineRenderer.sortingOrder = 5;
        theAnimator = GetComponent<Animator>();
    }

    /// <summary>
    /// Turn on the laser effect
    /// </summary>
    void actvieLaser()
    {
        if (Eff)
        {
            Eff.SetActive(true);
        }
        laserOn = true;
        // Invoke looks the method up by name, so renaming deactiveLaser breaks the timer silently.
        Invoke("deactiveLaser",rayDuration);
    }

    /// <summary>
    /// Turn off the laser effect.
    /// </summary>
    void deactiveLaser()
    {
        // Only under an Enemy parent is laserOn cleared; under any other parent the beam stays on
        // after this timer.
        if (transform.parent.tag.Equals("Enemy"))
        {
            theAnimator.SetBool("startLaser", false);
            laserOn = false;
        }
        if (Eff)
        {
            Eff.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but canFire lets it start the animator only once per cycle.
        FireLaser();
        if (laserOn == true)
        {
            float laserSize = maxLaserSize;
            Vector2 laserDir = new Vector2();
            // The parent's tag picks the direction; with neither tag the direction stays zero and
            // endPos keeps its last value.
            if (transform.parent.tag.Equals("Enemy"))
            {
                endPos = new Vector2(rayBeginPos.position.x, transform.position.y - maxLaserSize);
                laserDir = Vector2.down;
            }
            else if (transform.parent.tag.Equals("Player"))
            {
                endPos = new Vector2(rayBeginPos.position.x, transform.position.y + maxLaserSize);
                laserDir = Vector2.up;
            }
            lineRenderer.enabled = true;
            RaycastHit2D hit = Physics2D.Raycast(rayBeginPos.position, laserDir, laserSize, enemyHitLayer);
            if (meltParticle == null)
            {
                meltParticle = Instantiate(laserMeltEmitter, rayBeginPos.position, Quaternion.identity);
                meltParticle.transform.parent = this.transform;
            }
            if (hit.collider != null)
            {
                // A hit on an Edge collider leaves line, glow and emitters as they were, and deals
                // no damage.
                if (!hit.collider.tag.Equals("Edge"))
                {
                    lineRenderer.SetPosition(0, rayBeginPos.position);
                    lineRenderer.SetPosition(1, hit.point);
                    // Glow length is four times the hit distance: a hit 2.5 units away gives a y
                    // scale of 10.
                    hit = laserColGlow(hit, Vector2.Distance(hit.point, rayBeginPos.position) *4);
                    if (hitParticle == null)
                    {
                        hitParticle = Instantiate(laserHitEmitter, hit.point, Quaternion.identity, transform);
                    }
                    if (hitParticle != null)
                    {
                        hitParticle.transform.position = hit.point;
                    }

                    // Damage is power per second while the beam rests on its target, whatever the
                    // frame rate.
                    if (hit.collider.tag.Equals("Player"))
                    {
                        // Do Damage on Player 
                        PlaneController.Instance.OnHit(power * Time.deltaTime);
                        UIManager.Instance.SetHealthBarPlayPanel();
                    }
                    else if (hit.collider.tag.Equals("Enemy"))
                    {
                        // Do Damage on Enemy 
                        hit.collider.GetComponent<EnemyController>().HitEnemy(power * Time.deltaTime);
                    }

                }
            }
            else
            {
                //  If laser collide and after do something at not damaging mode 
                if (hitParticle != null)
                {
                    Destroy(hitParticle);
                }
                // The end point reaches endPos at a third of lerpTime, about 0.33 s, since Lerp
                // clamps the factor at 1.
                float lerpLaser = _lerpLaser();
                Vector2 epos = Vector2.Lerp(rayBeginPos.transform.position, endPos, lerpLaser * 3);
                lineRenderer.SetPosition(0, rayBeginPos.position);
                lineRenderer.SetPosition(1, epos);
                laserNotColGlow();
            }

        }
        // If Laser fire is off move teh laser to original size
        else if (laserOn == false)
        {
            if (hitParticle != null)
            {
                Destroy(hitParticle);
            }
            if (meltParticle != null)
            {
                Destroy(meltParticle);
            }
            turnOfLaser();
            laserGlow.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Sets the laser Glow size when the laser touches nothing.
    /// </summary>
    void laserNotColGlow()
    {
        if (!laserGlow.gameObject.activeInHierarchy)
        {
            laserGlow.gameObject.SetActive(true);
        }
        float lerpLaser = _lerpLaser();
        // Target glow size: maxLaserSize 10 with multiplier 2 gives 20.
        float LaserSize = maxLaserSize * laserGlowMultiplier;
        float newSize = Mathf.Lerp(laserGlow.localScale.y, LaserSize, lerpLaser);
        laserGlow.localScale = new Vector2(laserGlow.localScale.x, newSize);
    }

    /// <summary>
    /// Fire the Laser
    /// </summary>
    void FireLaser()
    {
        if (canFire)
        {
            theAnimator.SetBool("startLaser", true);
            canFire = false;
            // The next shot is allowed rayDuration + 2 seconds after this one starts: rayDuration
            // 3 gives 5 s.
            Invoke("enableFiring", rayDuration + 2);
        }
    }

    /// <summary>
    /// Sets the Glow size when lasers touch any object.
    /// </summary>
    /// <returns>The column glow.</returns>
    /// <param name="hit">Hit.</param>
    /// <param name="distance">Distance.</param>
    RaycastHit2D laserColGlow(RaycastHit2D hit,float distance)
    {
        if (!laserGlow.gameObject.activeInHierarchy)
        {
            laserGlow.gameObject.SetActive(true);
        }
        laserGlow.localScale = new Vector2(laserGlow.localScale.x, distance);
        return hit;
    }
    
    /// <summary>
    /// Increases the time counter from start to end of laser ray duration
    /// and then returns that amount.
    /// </summary>
    /// <returns>The laser.</returns>
    float _lerpLaser()
    {
        // One counter serves extension, glow and retraction; on the no-hit path it is advanced
        // twice a frame, so it fills twice as fast.
        currentLerpTime += Time.deltaTime;
        if (currentLerpTime > lerpTime)
        {
            currentLerpTime = lerpTime;
        }
        float perc = currentLerpTime / lerpTime;
        return perc;
    }

    /// <summary>
    /// Enables the laser firing.
    /// </summary>
    void enableFiring()
    {
        canFire = true;
    }

    /// <summary>
    /// Turns the of laser ray with lerping effect.
    /// </summary>
    void turnOfLaser()
    {

        Vector2 startPos = lineRenderer.GetPosition(0);
        Vector2 _endPos = lineRenderer.GetPosition(1);
        length = (_endPos - startPos).magnitude;
        float lerpLaser = _lerpLaser();
        // Each frame the end moves toward the start by the counter's fraction of what remains.
        Vector2 epos = Vector2.Lerp(_endPos, startPos, lerpLaser);
        // Below 0.3 units the line is hidden and the counter zeroed, so the next beam grows from
        // its start.
        if (length > 0.3f)
        {
            lineRenderer.SetPosition(1, epos);
        }
        else
        {
            lineRenderer.enabled = false;
            currentLerpTime = 0f;
        }
    }

    /// <summary>
    /// Repeats the laser-off cleanup of Update; Unity also calls Reset in the editor when the
    /// component is added or reset.
    /// </summary>
    public void Reset()
    {
        if (hitParticle != null)
        {
            Destroy(hitParticle);
        }
        if (meltParticle != null)
        {
            Destroy(meltParticle);
        }
        turnOfLaser();
        laserGlow.gameObject.SetActive(false);
    }
}
