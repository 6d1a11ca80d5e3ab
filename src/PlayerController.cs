using UnityEngine;

/// <summary>
/// Player controller use to Moving in all the direction
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Player Transform
    /// </summary>
    private Transform player;
    /// <summary>
    /// Swipe Speed of the player
    /// </summary>
    public float speed;

    private bool isDragging;

    /// <summary>
    /// Calculating the Direction
    /// </summary>
    private Vector2 offset;

    void Start()
    {
        player = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The grab offset stops the ship jumping to the pointer.
            offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - player.position;
            isDragging = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            offset = Vector2.zero;
            isDragging = false;
        }

        if (isDragging)
        {
            Vector2 newPos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - offset;

            // Moves speed × deltaTime of the remaining gap each frame: speed 10 at 60 fps closes
            // about 17%; at 1 or more it snaps.
            player.position = Vector2.Lerp(player.position, newPos, speed * Time.deltaTime);
        }
    }
}
