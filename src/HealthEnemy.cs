/*
 * Each frame moves a boss health bar. It follows the first BossController under genEnemy and shows
 * the hp ratio; with no such boss it parks the bar far off screen at full fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthEnemy : MonoBehaviour
{
    private Image healthbar;
    private float maxHp;
    public GameObject genEnemy;

    void Awake()
    {
        healthbar = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        BossController boss= genEnemy.GetComponentInChildren<BossController>();
        if (boss  != null)
        {
   
            // Bosses tagged Boss2 or Boss8 get no floating bar and are handled as if absent.
            if (!boss.tag.Equals("Boss2") && !boss.tag.Equals("Boss8"))
            {
                transform.parent.position = new Vector2(boss.transform.position.x, boss.transform.position.y + 0.5f);

                Vector2 parentPos = transform.parent.localPosition;
                transform.parent.localPosition = parentPos;

                healthbar.fillAmount = boss.hp / boss._Hp;

                return;
            }
            
        }
        transform.parent.position = Camera.main.WorldToScreenPoint(new Vector2(1000, 1000));
        healthbar.fillAmount = 1;
    }
}
