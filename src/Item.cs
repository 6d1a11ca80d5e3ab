using UnityEngine;

/// <summary>
/// A pick-up: a coin or a power-up. Touching the ship gives its effect and it goes away; a timed one also
/// starts its countdown on the ship, which PlaneController.Update drains and ends.
/// </summary>
public class Item : MonoBehaviour
{
    /// <summary>
    /// 0 coin, 1 health, 2 shield, 3 weapon level, 4 aim, 5 spread, 6 bomb, 7 laser, 8 magnet.
    /// </summary>
    public int id;

    void Update()
    {
        // While the ship's magnet runs, coins move toward the ship.
        PlaneController player = PlaneController.Instance;
        if (id == 0 && player.isMagnetCountDown && player.gameObject.activeInHierarchy)
        {
            GetComponent<Rigidbody2D>().velocity = (player.transform.position - transform.position) * 5f;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.tag.Equals("Player"))
        {
            return;
        }
        PlaneController player = PlaneController.Instance;
        switch (id)
        {
            case 0:
                player.AddCoin(1);
                break;
            case 1:
                player.AddHP();
                break;
            case 2:
                player.AddShield();
                player.isShieldCountDown = true;
                player.ShieldstartTime = Time.time;
                break;
            case 3:
                player.AddUpLvItem();
                break;
            case 4:
                player.AddAimItem();
                player.isAimCountDown = true;
                player.AimstartTime = Time.time;
                break;
            case 5:
                player.AddSpreadBulletItem();
                player.isDantoaCountDown = true;
                player.DantoastartTime = Time.time;
                break;
            case 6:
                player.AddBoom();
                break;
            case 7:
                player.AddLaser();
                player.isLaserCountDown = true;
                player.LaserstartTime = Time.time;
                break;
            case 8:
                player.isMagnetCountDown = true;
                player.MagnetstartTime = Time.time;
                break;
        }
        DestroyItem();
    }

    public void DestroyItem()
    {
        gameObject.Recycle();
    }
}
