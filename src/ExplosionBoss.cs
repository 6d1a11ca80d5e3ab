/*
 * Recycles its own game object when DestroyParentObject is called.
 */
using UnityEngine;

public class ExplosionBoss : MonoBehaviour
{
    public void DestroyParentObject()
    {
        gameObject.Recycle();
    }
}
