// Stand-in for Uni Bullet Hell: its singleton base, its bullet pool and the shot controller that fires
// volleys of pooled bullets while its object is active.
using System.Collections;
using UnityEngine;

public class UbhSingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}

// Bullets are kept under the pool's object and reused.
public class UbhObjectPool : UbhSingletonMonoBehavior<UbhObjectPool>
{
    public GameObject GetGameObject(GameObject prefab, Vector3 position)
    {
        return prefab.Spawn(transform, position);
    }

    public void ReleaseGameObject(GameObject go, bool destroy = false)
    {
        if (destroy)
        {
            Destroy(go);
        }
        else
        {
            go.Recycle();
        }
    }
}

// Each volley sends one bullet along each angle (degrees, 90 is straight up) at speed, every interval
// seconds of game time. The bullet prefab needs a Rigidbody2D.
public class UbhShotCtrl : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float speed = 8;
    public float[] angles = { 90 };
    public float interval = 0.2f;
    bool shooting;

    public void StartShotRoutine()
    {
        if (!shooting)
        {
            shooting = StartCoroutine(Shoot()) != null;
        }
    }

    void OnDisable()
    {
        shooting = false;
    }

    IEnumerator Shoot()
    {
        while (true)
        {
            foreach (float angle in angles)
            {
                GameObject bullet = UbhObjectPool.Instance.GetGameObject(bulletPrefab, transform.position);
                bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * speed;
            }
            yield return new WaitForSeconds(interval);
        }
    }
}
