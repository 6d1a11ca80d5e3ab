/*
 * Runs a boss enemy placed under a GenEnemy parent. On enable it scales hit points by the parent's
 * level and, if it moves, tweens in from above the screen before ActiveBoss starts it. ActiveBoss
 * either loops the boss along the parent's path or releases its EnemyController children one by
 * one. Die drops the item only when no other active BossController remains under the root, spawns
 * an explosion and countCoin coins at ExplosionPos, recycles the boss and credits point. OnDisable
 * kills the tweens so a recycled boss starts from a clean state.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossController : MonoBehaviour
{
    public int point;
    public float maxHp;
    public float hp;
    public float _Hp;
    Vector3 savePos;
    public Vector3[] path;
    public GameObject item;
    public GameObject coin;
    public int countCoin;
    public bool isMove;
    public bool isRotate;
    public float speedRotate;
    public float speedMove;
    public GenEnemy genEnemy;
    public GameObject explosion;
    private Transform objectPool;

    float height;
    float width;

    void Awake()
    {
        // Needs an object tagged "ObjectPool" in the scene; coins from Die are spawned under it.
        objectPool = GameObject.FindGameObjectWithTag("ObjectPool").transform;
        // Both spans are measured along world x; height sets the off-screen start of the entry
        // tween in OnEnable.
        height = Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).x - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
    }

    private void OnEnable()
    {
        // Needs a GenEnemy on the parent; the path is copied again from its listPath on every
        // enable.
        genEnemy = transform.parent.GetComponent<GenEnemy>();
        path = genEnemy.listPath.ToArray();
        // Integer division: level steps in tens, so levels 0 to 9 add nothing and level 25 adds 2
        // × maxHp/4. A recycled boss gets the same, whatever hp its last life left.
        _Hp = maxHp + (genEnemy.level / 10) * (maxHp/4);
        // Recomputes the same value into hp.
        hp = maxHp + (genEnemy.level / 10) * (maxHp/4);
        if (isMove)
        {
            // Path followers enter to path[0], so listPath must not be empty; the others enter to
            // a fixed point at y 4.25.
            if (speedMove > 0)
            {
                transform.position = path[0];
            }
            else
            {
                transform.position = new Vector3(0, 4.25f, 0);
            }
            savePos = transform.position;
            // The boss jumps to half of height plus 0.5 above the centre, then slides to savePos
            // over 2.5 seconds before ActiveBoss runs.
            transform.position = new Vector3(0, height / 2 + 0.5f, 0);
            transform.DOMove(savePos, 2.5f).SetEase(Ease.Linear).OnComplete(ActiveBoss);
        }
        else
        {
            // A boss that doesn't move skips the entry and starts at once.
            ActiveBoss();
        }
    }

    private void OnDisable()
    {
        // Mirrors ActiveBoss: path-following bosses kill their own tweens, otherwise the entry
        // tween, if any, and the children's tweens are killed and each child is reset to the
        // parent origin for reuse.
        if (isMove && speedMove > 0)
        {
            transform.DOKill();
        }
        else
        {
            transform.DOKill();
            var listChilds = this.gameObject.GetComponentsInChildren<EnemyController>();
            foreach (var listChild in listChilds)
            {
                listChild.transform.DOKill();
                listChild.transform.localPosition = Vector3.zero;
            }
        }
    }

    void ActiveBoss()
    {
        if (isMove && speedMove > 0)
        {
            if (!isRotate)
            {
                // speedMove is the duration of one lap; SetLoops(-1) repeats the lap without end.
                transform.DOPath(path, speedMove, PathType.Linear, PathMode.Full3D)
                         .SetLoops(-1).SetEase(Ease.Linear);
            }
            else
            {
                transform.DOPath(path, speedMove, PathType.Linear, PathMode.Full3D)
                         .SetLoops(-1).SetEase(Ease.Linear);
                // Spins a full turn every speedRotate seconds, on top of the path movement.
                transform.DORotate(new Vector3(0, 0, 360), speedRotate, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
            }
        }
        else
        {
            // Bosses that don't follow a path move through their children instead.
            StartCoroutine(ChildCanMove());
        }

    }

    IEnumerator ChildCanMove()
    {
        // Children are collected when the coroutine starts and are released 0.1 seconds apart, so
        // the fourth child moves after 0.4 seconds.
        EnemyController[] listChilds = gameObject.GetComponentsInChildren<EnemyController>();
        foreach (var listChild in listChilds)
        {
            yield return new WaitForSeconds(0.1f);
            listChild.Move(10f);
        }
    }

    public void Die()
    {
        Transform root = transform.root;
        // The count still includes this boss, since it is recycled only at the end of Die, so 1
        // means it is the last active boss.
        if (root.GetComponentsInChildren<BossController>().Length == 1)
        {
            // An item with id 4 is thrown like a coin; any other item is placed where it is.
            if (item.GetComponent<Item>().id == 4)
            {
                GameObject newitem = Instantiate(item, ExplosionPos(), Quaternion.identity);
                // These are int ranges with an exclusive top: x runs from -12 to 11 and y from 30
                // to 34.
                float x = Random.Range(-12, 12);
                float y = Random.Range(30, 35);
                newitem.GetComponent<Rigidbody2D>().AddForce(new Vector2(x, y));
                newitem.GetComponent<Rigidbody2D>().AddTorque(4.5f);
            }
            else
            {
                Instantiate(item, ExplosionPos(), Quaternion.identity);
            }
        }

        explosion.Spawn(transform.parent, ExplosionPos());
        for (int i = 0; i < countCoin; i++)
        {
            // ExplosionPos is worked out again for each coin, so coins and drops all start from
            // the same clamped point.
            GameObject newcoin = coin.Spawn(objectPool, ExplosionPos());
            float x = Random.Range(-12, 12);
            float y = Random.Range(30, 35);
            newcoin.GetComponent<Rigidbody2D>().AddForce(new Vector2(x, y));
            newcoin.GetComponent<Rigidbody2D>().AddTorque(4.5f);
        }
        this.gameObject.Recycle();
        PlaneController.Instance.AddCoin(point);
    }

    public Vector3 ExplosionPos()
    {
        Vector3 pos = new Vector3();
        if (isMove)
        {
            // A moving boss uses its own position without clamping.
            pos = transform.position;
            return pos;
        }
        else
        {
            // true includes inactive children, so children that are switched off can still be
            // chosen.
            EnemyController[] childs = GetComponentsInChildren<EnemyController>(true);
            int index = 0;
            foreach (var child in childs)
            {
                // Picks the first child past the middle of the list; for 4 children that is index
                // 3. With one or two children none is past the middle, so the last is taken.
                if (index > childs.Length / 2 || index == childs.Length - 1)
                {
                    pos = child.transform.position;
                    // The point is clamped to x in ±2.5 and y in ±4.5, so a child at (3.1, 5)
                    // gives (2.5, 4.5).
                    if (pos.x < -2.5f)
                        pos.x = -2.5f;
                    if (pos.x > 2.5f)
                        pos.x = 2.5f;
                    if (pos.y < -4.5f)
                        pos.y = -4.5f;
                    if (pos.y > 4.5f)
                        pos.y = 4.5f;
                    return pos;
                }
                else
                    index++;
            }
            // With no children the default zero vector is returned.
            return pos;
        }
    }
}
