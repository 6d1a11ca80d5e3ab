/*
 * A trigger hazard: a Player-tagged collider touching it kills the player, and a
 * PlayerBullet-tagged one is removed and replaced by an explosion effect.
 */
using UnityEngine;

public class Electric : MonoBehaviour
{
    private Transform objectPool;
    public GameObject explosionBulletPlayer;

    void Start()
    {
        // Start needs an object tagged ObjectPool in the scene, because explosion effects are
        // spawned under it.
        objectPool = GameObject.FindGameObjectWithTag("ObjectPool").transform;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            PlaneController.Instance.Die();
        }

        if (collision.tag.Equals("PlayerBullet"))
        {
            explosionBulletPlayer.Spawn(objectPool, collision.transform.position);
            UbhObjectPool.Instance.ReleaseGameObject(collision.gameObject, false);
        }
    }
}
