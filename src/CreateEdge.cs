/*
 * Builds four trigger colliders that frame the main camera's view: Awake creates four child
 * objects tagged "Edge", each with a BoxCollider2D and an EdgeController, sizes them and places
 * them just outside the screen. The view's world size is measured once from Camera.main when Awake
 * runs, so the frame does not follow later camera moves or resizes.
 */
using UnityEngine;

public class CreateEdge : MonoBehaviour {
    /// <summary>
    /// Thickness of each edge in world units, used for all three scale axes on the thin side.
    /// </summary>
    public float colDepth = 4;
    /// <summary>
    /// World z given to all four edges; x and y come from the camera.
    /// </summary>
    public float zPosition;

    private Vector2 screenSize;
    private Transform topCollider, bottomCollider, leftCollider, rightCollider;
    private Vector3 cameraPos;

    private void Awake() {
        topCollider = new GameObject().transform;
        bottomCollider = new GameObject().transform;
        rightCollider = new GameObject().transform;
        leftCollider = new GameObject().transform;
        topCollider.name = "TopCollider";
        bottomCollider.name = "BottomCollider";
        rightCollider.name = "RightCollider";
        leftCollider.name = "LeftCollider";
        topCollider.tag = "Edge";
        bottomCollider.tag = "Edge";
        rightCollider.tag = "Edge";
        leftCollider.tag = "Edge";
        topCollider.gameObject.AddComponent<BoxCollider2D>();
        bottomCollider.gameObject.AddComponent<BoxCollider2D>();
        rightCollider.gameObject.AddComponent<BoxCollider2D>();
        leftCollider.gameObject.AddComponent<BoxCollider2D>();
        topCollider.gameObject.AddComponent<EdgeController>();
        bottomCollider.gameObject.AddComponent<EdgeController>();
        rightCollider.gameObject.AddComponent<EdgeController>();
        leftCollider.gameObject.AddComponent<EdgeController>();
        topCollider.parent = transform;
        bottomCollider.parent = transform;
        rightCollider.parent = transform;
        leftCollider.parent = transform;

        // Camera.main must exist when Awake runs.
        cameraPos = Camera.main.transform.position;

        // Half the view's width and height in world units, from the distance between mapped screen
        // corners; a view 10 units wide gives screenSize.x = 5.
        screenSize.x = Vector2.Distance(Camera.main.ScreenToWorldPoint(new Vector2(0, 0)), Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0))) * 0.5f;
        screenSize.y = Vector2.Distance(Camera.main.ScreenToWorldPoint(new Vector2(0, 0)), Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height))) * 0.5f;
        // A BoxCollider2D on an object with no sprite has a unit box, so localScale is the
        // collider's size. Because the edges are children, a scaled parent would scale them too.
        rightCollider.localScale = new Vector3(colDepth, screenSize.y * 2 + 2, colDepth);
        // With screenSize.x 5 and colDepth 4, the centre sits at cam.x + 5 + 2 + 1 = cam.x + 8.
        // The inner face is then at cam.x + 6, one unit past the screen edge, and the left edge
        // mirrors this.
        rightCollider.position = new Vector3(cameraPos.x + screenSize.x + (rightCollider.localScale.x * 0.5f) + 1, cameraPos.y, zPosition);
        leftCollider.localScale = new Vector3(colDepth, screenSize.y * 2 + 2, colDepth);
        leftCollider.position = new Vector3(cameraPos.x - screenSize.x - (leftCollider.localScale.x * 0.5f) - 1, cameraPos.y, zPosition);
        topCollider.localScale = new Vector3(screenSize.x * 2 + 2, colDepth, colDepth);
        // The top and bottom edges get no extra unit, so their inner faces lie exactly on the
        // screen edge. They are 2 units longer than the view, so they overlap the side edges at
        // the corners.
        topCollider.position = new Vector3(cameraPos.x, cameraPos.y + screenSize.y + (topCollider.localScale.y * 0.5f), zPosition);
        bottomCollider.localScale = new Vector3(screenSize.x * 2 + 2, colDepth, colDepth);
        bottomCollider.position = new Vector3(cameraPos.x, cameraPos.y - screenSize.y - (bottomCollider.localScale.y * 0.5f), zPosition);

        // As triggers the edges stop nothing; they only raise trigger events for objects that
        // reach them.
        topCollider.GetComponent<BoxCollider2D>().isTrigger = true;
        bottomCollider.GetComponent<BoxCollider2D>().isTrigger = true;
        rightCollider.GetComponent<BoxCollider2D>().isTrigger = true;
        leftCollider.GetComponent<BoxCollider2D>().isTrigger = true;
    }
}
