using DG.Tweening;
using UnityEngine;

/// <summary>
/// An enemy ship, or one part of a boss. It flies the path its spawner gave it, fires its guns, takes
/// damage from the player's bullets, the bomb, ramming and the laser, and on death explodes, drops its
/// coins and scores. A part of a boss hands all its damage to the boss instead.
/// </summary>
public class EnemyController : MonoBehaviour
{
    public int point;
    public float maxHp;
    public float _Hp;
    public GameObject coin;
    public int countCoin;
    public GameObject explosion;
    private Transform objectPool;
    private BossController boss;

    float height;

    void Awake()
    {
        objectPool = GameObject.FindGameObjectWithTag("ObjectPool").transform;
        height = Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).x - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
    }

    void OnEnable()
    {
        // Enemies are pooled, so every spawn starts at full health with its guns firing.
        _Hp = maxHp;
        boss = GetComponentInParent<BossController>();
        foreach (UbhShotCtrl shot in GetComponentsInChildren<UbhShotCtrl>())
        {
            shot.StartShotRoutine();
        }
        // A plain enemy sets off at once; the parts of a boss wait for BossController.ChildCanMove.
        if (boss == null)
        {
            Move(transform.parent.GetComponent<GenEnemy>().speedMove);
        }
    }

    void OnDisable()
    {
        transform.DOKill();
    }

    /// <summary>
    /// Flies the path in the given seconds: the boss's path for a part, which keeps going round, or the
    /// path the spawner has just filled, after which the enemy leaves play. With no path it flies
    /// straight down through the screen.
    /// </summary>
    public void Move(float time)
    {
        Vector3[] path = boss != null ? boss.path : transform.parent.GetComponent<GenEnemy>().listPath.ToArray();
        Tween move;
        if (path.Length == 0)
        {
            move = transform.DOMove(new Vector3(transform.position.x, -height / 2 - 1f, 0), time);
        }
        else
        {
            move = transform.DOPath(path, time, PathType.Linear, PathMode.Full3D);
        }
        move.SetEase(Ease.Linear);
        if (boss != null)
        {
            move.SetLoops(-1);
        }
        else
        {
            move.OnComplete(() => gameObject.Recycle());
        }
    }

    public void HitEnemy(float damage)
    {
        if (boss != null)
        {
            if (boss.hp > 0)
            {
                boss.hp -= damage;
                if (boss.hp <= 0)
                {
                    boss.Die();
                }
            }
            return;
        }
        if (_Hp > 0)
        {
            _Hp -= damage;
            if (_Hp <= 0)
            {
                Die();
            }
        }
    }

    void Die()
    {
        explosion.Spawn(transform.parent, transform.position);
        for (int i = 0; i < countCoin; i++)
        {
            GameObject newcoin = coin.Spawn(objectPool, transform.position);
            float x = Random.Range(-12, 12);
            float y = Random.Range(30, 35);
            newcoin.GetComponent<Rigidbody2D>().AddForce(new Vector2(x, y));
            newcoin.GetComponent<Rigidbody2D>().AddTorque(4.5f);
        }
        gameObject.Recycle();
        PlaneController.Instance.AddCoin(point);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Player bullets do their power in damage and go back to the bullet pool.
        if (collision.tag.Equals("PlayerBullet"))
        {
            float power = collision.GetComponent<BulletController>()._Power;
            UbhObjectPool.Instance.ReleaseGameObject(collision.gameObject);
            HitEnemy(power);
        }
    }
}
