using UnityEngine;

/// <summary>
/// Shakes the main camera about its resting place for a short time of game time, then puts it back. A
/// time of 0 or less puts it back at once.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    private Transform cam;
    private Vector3 restPos;
    private float amount;
    private float timeLeft;

    void Awake()
    {
        cam = Camera.main.transform;
        restPos = cam.position;
    }

    public void Shake(float amount, float time)
    {
        this.amount = amount;
        timeLeft = time;
        if (timeLeft <= 0)
        {
            cam.position = restPos;
        }
    }

    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            cam.position = timeLeft > 0 ? restPos + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount)) : restPos;
        }
    }

    void OnDisable()
    {
        timeLeft = 0;
        cam.position = restPos;
    }
}
