using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    [Tooltip("Explosion Prefabs for Enemy")]
    public GameObject explosionFabs;
    private GameObject healthBar;
    public float Health = 50f;

    // Use this for initialization
    void Start()
    {
        healthBar = transform.GetChild(0).gameObject;
    }

    /// <summary>
    /// Gives damage to Enemy
    /// and also defines the explosion method to be called
    /// when enemy health is zero
    /// </summary>
    /// <param name="dmg"> Damage amount that to be give</param>
    public void giveDamage(float dmg)
    {
        float newScale = healthBar.transform.localScale.x;
        // Damage is per second: Health 50, dmg 100 at 60 fps shrinks the bar by about 0.033 a
        // frame, emptying it in half a second.
        newScale -= Time.deltaTime * dmg / Health;
        if (newScale > 0)
        {
            healthBar.transform.localScale = new Vector2(newScale, healthBar.transform.localScale.y);
        }
        else
        {
            gameObject.SetActive(false);
            Instantiate(explosionFabs, transform.position, Quaternion.identity);
            // Restored to full so a reactivated enemy starts healthy.
            healthBar.transform.localScale = new Vector2(1f, healthBar.transform.localScale.y);
        }
    }
}
