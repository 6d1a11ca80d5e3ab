using UnityEngine;

/// <summary>
/// Moves the background down by speed units per second of game time, wrapping round after one screen
/// height, so the picture repeats.
/// </summary>
public class Scroll : MonoBehaviour
{
    public float speed;
    private Vector3 startPos;
    private float size;

    void Start()
    {
        startPos = transform.position;
        size = Camera.main.orthographicSize * 2;
    }

    void Update()
    {
        float offset = (transform.position.y - startPos.y - speed * Time.deltaTime) % size;
        transform.position = startPos + new Vector3(0, offset);
    }
}
