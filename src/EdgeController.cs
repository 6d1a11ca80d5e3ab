/*
 * A trigger that sends bullets from either side back to the UbhObjectPool and removes items
 * through DestroyItem.
 */
using UnityEngine;

public class EdgeController : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        // The two tag checks are independent, so each tag is tested on every contact.
        if (collision.tag.Equals("EnemyBullet") || collision.tag.Equals("PlayerBullet"))
        {
            HitCheck(collision.transform);
        }
        if (collision.tag.Equals("Item"))
        {
            collision.GetComponent<Item>().DestroyItem();
        }
    }

    void HitCheck(Transform colTrans)
    {
        UbhSingletonMonoBehavior<UbhObjectPool>.Instance.ReleaseGameObject(colTrans.gameObject);
    }
}
