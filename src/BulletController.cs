/*
 * A bullet component that holds itself switched off. Awake makes the body kinematic and disables
 * the script, and OnEnable and Update both disable it again.
 */
using UnityEngine;

/// <summary>
/// 弾の挙動を制御するためのコンポーネント
/// </summary>
public class BulletController : MonoBehaviour
{
    public float _Power = 0f;
    public GenEnemy genEnemy;

    private Rigidbody2D rigid;

    private void Awake()
    {
        // Needs an object tagged "GenEnemy" in the scene.
        genEnemy = GameObject.FindGameObjectWithTag("GenEnemy").GetComponent<GenEnemy>();
        rigid = gameObject.GetComponent<Rigidbody2D>();
        rigid.isKinematic = true;
        enabled = false;
    }

    private void Update()
    {
        enabled = false;
    }

    private void OnEnable()
    {
        enabled = false;
    }

    private void OnDisable()
    {
    }
}
