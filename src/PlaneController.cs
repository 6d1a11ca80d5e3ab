/*
 * Drives the player ship as a singleton. It moves the ship by pointer, takes damage from triggers,
 * and handles the pickups. Each frame, Update runs six separate timed-item countdowns: each
 * reports the remaining fraction to UIManager and calls its matching Reset method when time runs
 * out. After that, Update moves the ship while the game has not ended. The level guns in LvPlayers
 * are chosen by lv in SetShoot. The spread gun and the laser switch those guns off, and the reset
 * methods switch them back on only when no other such weapon is still active. OnStart prepares a
 * new run and HoiSinh revives the ship after a death.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlaneController : MonoBehaviour {
    /// <summary>
    /// Set in Awake; if there are several instances, the one that ran Awake last wins.
    /// </summary>
    public static PlaneController Instance { get; private set; }

    public bool isShield;
    public bool isAim;

    public float HPmax;
    /// <summary>
    /// Current HP, filled to HPmax by OnStart, HoiSinh and AddHP.
    /// </summary>
    public float preHP;
    public int coin;
    /// <summary>
    /// Used as the per-second Lerp factor in direct movement mode.
    /// </summary>
    public int speedMove;
    public float distanceToHand;
    public Animator anim;

    /// <summary>
    /// Starts false, so the ship cannot be moved until OnStart or HoiSinh sets it.
    /// </summary>
    private bool canController;
    /// <summary>
    /// Touch-drag state: isClick marks an ongoing press, tPos1 is the press point and
    /// playerPosBeforeClicked is where the ship was when the press began.
    /// </summary>
    private bool isClick;
    private Vector2 tPos1;
    private Vector2 tPos2;
    /// <summary>
    /// Gun level chosen by SetShoot. OnStart sets it to 1 and AddUpLvItem caps it at 3.
    /// </summary>
    private int lv;
    private Vector3 playerPosBeforeClicked;
    private GameObject genEnemy;

    public GameObject[] LvPlayers;
    public GameObject _ExplosionPrefab;
    public GameObject _ExplosionBoom;

    public GameObject bulletSpread;
    public GameObject laser;

    public GameObject boomItem;
    public Transform objectPool;

    public Transform pointBornPlayer;

    public GameObject shield;

    /// <summary>
    /// Each countdown group is a flag, a start time and a duration. Update reports 1 -
    /// elapsed/duration: with start 10 and duration 5, the UI gets 0.6 at time 12, and the effect
    /// ends at time 15.
    /// </summary>
    public bool isCountDown;
    public float startTime;
    public float timeItemActive;

    public bool isAimCountDown;
    public float AimstartTime;
    public float AimtimeItemActive;

    public bool isDantoaCountDown;
    public float DantoastartTime;
    public float DantoatimeItemActive;

    public bool isLaserCountDown;
    public float LaserstartTime;
    public float LasertimeItemActive;

    public bool isShieldCountDown;
    public float ShieldstartTime;
    public float ShieldtimeItemActive;

    public bool isMagnetCountDown;
    public float MagnetstartTime;
    public float MagnettimeItemActive;

    float height;
    float width;

    private void Awake() {
        Instance = this;
    }

    void Start() {
        height = Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).x - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        // World distance along x from the screen's left edge. The movement code clamps to ±half of
        // it around world x = 0.
        width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        // Needed by OnTriggerEnter2D for the level damage bonus and by ActiveBoom for the list of
        // enemies.
        genEnemy = GameObject.FindGameObjectWithTag("GenEnemy");
    }

    void Update() {
        if (isCountDown) {
            float elapsed = Time.time - startTime;
            UIManager.Instance.ActiveCountDownItem(1f - elapsed / timeItemActive);
            if (elapsed >= timeItemActive) {
                isCountDown = false;
                Reset();
            }
        }

        if (isAimCountDown) {
            float elapsed = Time.time - AimstartTime;
            UIManager.Instance.ActiveCountDownAim(1f - elapsed / AimtimeItemActive);
            if (elapsed >= AimtimeItemActive) {
                isAimCountDown = false;
                ResetAim();
            }
        }

        if (isDantoaCountDown) {
            float elapsed = Time.time - DantoastartTime;
            UIManager.Instance.ActiveCountDownDantoa(1f - elapsed / DantoatimeItemActive);
            if (elapsed >= DantoatimeItemActive) {
                isDantoaCountDown = false;
                ResetDantoa();
            }
        }

        if (isLaserCountDown) {
            float elapsed = Time.time - LaserstartTime;
            UIManager.Instance.ActiveCountDownLaser(1f - elapsed / LasertimeItemActive);
            if (elapsed >= LasertimeItemActive) {
                isLaserCountDown = false;
                ResetLaser();
            }
        }

        if (isShieldCountDown) {
            float elapsed = Time.time - ShieldstartTime;
            UIManager.Instance.ActiveCountDownShield(1f - elapsed / ShieldtimeItemActive);
            if (elapsed >= ShieldtimeItemActive) {
                isShieldCountDown = false;
                ResetShield();
            }
        }

        if (isMagnetCountDown) {
            float elapsed = Time.time - MagnetstartTime;
            UIManager.Instance.ActiveCountDownMagnet(1f - elapsed / MagnettimeItemActive);
            if (elapsed >= MagnettimeItemActive) {
                isMagnetCountDown = false;
                ResetMagnet();
            }
        }

        // Movement mode comes from the "Move" key: 0 is direct, 1 is drag, and any other value
        // gives no movement. GetInt returns 0 when the key is unset.
        if (!Manager.Instance.isEndGame) {
            switch (PlayerPrefs.GetInt("Move")) {
                case 0:
                    MoveOnModeDirect();
                    break;

                case 1:
                    MoveOnModeTouch();
                    break;

                default:
                    break;
            }

            UIManager.Instance.SetScorePlayPanel();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.tag.Equals("EnemyBullet")) {
            // Bullet damage is the bullet's power plus the GenEnemy level divided by 15. The
            // bullet is then returned to the UbhObjectPool instead of being destroyed.
            OnHit(collision.gameObject.GetComponent<BulletController>()._Power+ genEnemy.GetComponent<GenEnemy>().level/15);
            UbhSingletonMonoBehavior<UbhObjectPool>.Instance.ReleaseGameObject(collision.gameObject, false);
        }
        if (collision.tag.Equals("Enemy")) {
            // Ram damage is taken from the enemy's HP before it is hit, so an enemy with 30 HP
            // deals 30/10 + 1 = 4. The enemy then takes 10.
            OnHit(collision.GetComponent<EnemyController>()._Hp / 10f + 1f);
            collision.gameObject.GetComponent<EnemyController>().HitEnemy(10f);
        }
        // Runs on every trigger, including edges and pickups, not only on hits.
        UIManager.Instance.SetHealthBarPlayPanel();
    }

    void MoveOnModeDirect() {
        // Skipped while a UI element is selected, so pressing a button does not drag the ship.
        if (EventSystem.current.currentSelectedGameObject == null) {
            if (Input.GetMouseButton(0) && canController) {
                Vector2 mousePos = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                // Keeps the target 0.25 inside the left and right bounds. Vertically it goes no
                // lower than -height/2 and no higher than height/2 - 2.
                if (mousePos.x < -width / 2f + 0.25f) {
                    mousePos.x = -width / 2f + 0.25f;
                }
                if (mousePos.x > width / 2f - 0.25f) {
                    mousePos.x = width / 2f - 0.25f;
                }
                if (mousePos.y < -height / 2) {
                    mousePos.y = -height / 2;
                }
                if (mousePos.y > height / 2f - 2f) {
                    mousePos.y = height / 2f - 2f;
                }
                Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // The ship moves only when a 3D physics ray through the pointer hits some
                // collider.
                if(Physics.Raycast(r, out hit)) {
                    if (hit.collider != null) {
                        // Eases toward a point distanceToHand above the pointer. With speedMove 10
                        // at 60 fps, t is about 0.17, so the ship closes roughly a sixth of the
                        // gap each frame. A t above 1 is clamped and snaps the ship onto the
                        // target.
                        transform.position = Vector2.Lerp(transform.position, mousePos + new Vector2(0, distanceToHand), speedMove * Time.deltaTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drag mode moves the ship by the pointer's offset from where the press began. Pressing at
    /// (1,0) with the ship at (0,-3) and then dragging to (2,1) puts the ship at (1,-2).
    /// </summary>
    void MoveOnModeTouch() {
        if (Input.GetMouseButton(0) && canController) {
            if (EventSystem.current.currentSelectedGameObject == null) {
                if (!isClick) {
                    tPos1 = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    playerPosBeforeClicked = transform.position;
                    isClick = true;
                }
                else {
                    tPos2 = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    Vector3 temp = new Vector3(playerPosBeforeClicked.x - tPos1.x + tPos2.x, playerPosBeforeClicked.y - tPos1.y + tPos2.y, playerPosBeforeClicked.z);
                    // The clamp margins are 0.5 on the sides, 0.75 at the bottom and 1 at the top.
                    // z keeps the ship's value from the press.
                    if (temp.x < -width / 2 + 0.5f) {
                        temp.x = -width / 2 + 0.5f;
                    }
                    if (temp.x > width / 2 - 0.5f) {
                        temp.x = width / 2 - 0.5f;
                    }
                    if (temp.y < -height / 2 + 0.75f) {
                        temp.y = -height / 2 + 0.75f;
                    }
                    if (temp.y > height / 2f - 1f) {
                        temp.y = height / 2f - 1f;
                    }
                    transform.position = temp;
                }
            }
        }
        else {
            // Releasing clears the anchor, so the next press measures from the ship's new
            // position.
            isClick = false;
        }
    }

    public void AddHP() {
        preHP = HPmax;
        UIManager.Instance.SetHealthBarPlayPanel();
    }

    public void AddShield() {
        isShield = true;
        SetShield();
    }

    /// <summary>
    /// SetShoot turns the level guns back on even while the spread gun or laser is active.
    /// </summary>
    public void AddUpLvItem() {
        lv++;
        if (lv > 3) {
            lv = 3;
        }
        SetShoot();
    }

    public void AddCoin(int money) {
        coin = coin + money;
    }

    public void AddAimItem() {
        isAim = true;
    }

    /// <summary>
    /// Hides every LvPlayers item that is not tagged "Particles", so particle effects stay visible
    /// while the spread gun fires.
    /// </summary>
    public void AddSpreadBulletItem() {
        foreach (GameObject item in LvPlayers) {
            if (!item.tag.Equals("Particles"))
                item.SetActive(false);
        }
        bulletSpread.SetActive(true);
        bulletSpread.GetComponent<UbhShotCtrl>().StartShotRoutine();
    }

    public void AddBoom() {
        boomItem.SetActive(true);
    }

    public void AddLaser() {
        foreach (GameObject item in LvPlayers) {
            if (!item.tag.Equals("Particles"))
                item.SetActive(false);
        }
        laser.SetActive(true);
    }

    /// <summary>
    /// Spends the bomb held by AddBoom. It plays the AudioSource found on boomItem or one of its
    /// parents, then hits every EnemyController under genEnemy for 10.
    /// </summary>
    public void ActiveBoom() {
        _ExplosionBoom.Spawn(objectPool, objectPool.position);
        boomItem.GetComponentInParent<AudioSource>().Play();
        boomItem.SetActive(false);
        EnemyController[] enemys = genEnemy.GetComponentsInChildren<EnemyController>();
        foreach (EnemyController enemy in enemys) {
            enemy.HitEnemy(10f);
        }
    }

    /// <summary>
    /// Enables each item whose name contains lv's digits and disables the rest, including items
    /// tagged "Particles". With lv 1, any name containing "1" matches. Shot routines are restarted
    /// on every UbhShotCtrl in the enabled items.
    /// </summary>
    public void SetShoot() {
        foreach (GameObject item in LvPlayers) {
            if (item.name.Contains("" + lv)) {
                item.SetActive(true);
                UbhShotCtrl[] ubhs = item.GetComponentsInChildren<UbhShotCtrl>();
                foreach (UbhShotCtrl ubh in ubhs) {
                    ubh.StartShotRoutine();
                }
            }
            else {
                item.SetActive(false);
            }
        }
    }

    public void SetShield() {
        if (isShield) {
            shield.SetActive(true);
        }
        else {
            shield.SetActive(false);
        }
    }

    /// <summary>
    /// A shield blocks all damage. Otherwise HP at or below 0 ends the run: preHP 2 hit for 2.5
    /// leaves -0.5 and the ship dies.
    /// </summary>
    public void OnHit(float power) {
        if (!isShield) {
            anim.SetTrigger("isDamage");
            gameObject.GetComponent<ShakeCamera>().Shake(0.1f, 0.1f);
            preHP -= power;
            if (preHP <= 0) {
                Die();
                // Set after Die; the movement block in Update checks this flag.
                Manager.Instance.isEndGame = true;
            }
        }
    }

    /// <summary>
    /// Deactivating the object stops its Update, so running countdowns pause until the ship is
    /// active again. UIManager.OnGameOver is handed to Manager.RunFunct with 1f.
    /// </summary>
    public void Die() {
        Instantiate(_ExplosionPrefab, transform.position, Quaternion.identity);
        gameObject.SetActive(false);
        Manager.Instance.RunFunct(UIManager.Instance.OnGameOver, 1f);
    }

    /// <summary>
    /// Acts only when completed is true. Unlike OnStart, it keeps lv and coin, restores the time
    /// scale to 1, hides the game-over panel and does not clear the item countdown UI.
    /// </summary>
    public void HoiSinh(bool completed) {
        if (!completed) {
            return;
        }
        else {
            Time.timeScale = 1;
            UIManager.Instance.gameOverPanel.SetActive(false);
            gameObject.SetActive(true);
            transform.position = pointBornPlayer.position;
            // Note that this reads "Mode", not the "mode" key used by the DataEnemy classes. A
            // value of 0 gives 10 HP, and anything else gives 1.
            if (PlayerPrefs.GetInt("Mode") == 0) {
                HPmax = 10f;
            }
            else {
                HPmax = 1f;
            }
            preHP = HPmax;
            isAim = false;
            canController = true;
            isShield = false;
            SetShoot();
            SetShield();
            boomItem.SetActive(false);
            UIManager.Instance.OnContinueGame();
            if (laser.activeSelf) {
                laser.GetComponent<LaserBeam>().Reset();
                laser.SetActive(false);
            }
            bulletSpread.SetActive(false);
            UIManager.Instance.SetHealthBarPlayPanel();
        }
    }

    /// <summary>
    /// Sets up a new run: HP is filled from the "Mode" key, lv returns to 1, every extra weapon and
    /// the bomb are put away, and the UI is refreshed.
    /// </summary>
    public void OnStart() {
        gameObject.SetActive(true);
        transform.position = pointBornPlayer.position;
        if (PlayerPrefs.GetInt("Mode") == 0) {
            HPmax = 10f;
        }
        else {
            HPmax = 1f;
        }
        preHP = HPmax;
        lv = 1;
        isAim = false;
        canController = true;
        isShield = false;
        SetShoot();
        SetShield();
        boomItem.SetActive(false);
        if (laser.activeSelf) {
            laser.GetComponent<LaserBeam>().Reset();
            laser.SetActive(false);
        }
        bulletSpread.SetActive(false);
        UIManager.Instance.DeactiveCountDownItem();
        UIManager.Instance.SetHealthBarPlayPanel();
        UIManager.Instance.SetScorePlayPanel();
    }

    /// <summary>
    /// Ends the generic item timer. It drops shield, aim, spread gun and laser together and then
    /// restores the level guns.
    /// </summary>
    public void Reset() {
        UIManager.Instance.DeactiveCountDownItem();
        isShield = false;
        isAim = false;
        bulletSpread.SetActive(false);
        // The laser beam is reset before its object is disabled, and only when it is active.
        if (laser.activeSelf) {
            laser.GetComponent<LaserBeam>().Reset();
            laser.SetActive(false);
        }
        SetShoot();
        SetShield();
    }

    public void ResetAim() {
        UIManager.Instance.DeactiveCountDownAim();
        isAim = false;
        // A spread gun or laser still running keeps the level guns off.
        if (!bulletSpread.activeSelf && !laser.activeSelf) {
            SetShoot();
        }
    }

    /// <summary>
    /// Turns off the spread gun and restores the level guns unless the laser still covers them.
    /// </summary>
    public void ResetDantoa() {
        UIManager.Instance.DeactiveCountDownDantoa();
        bulletSpread.SetActive(false);
        if (!laser.activeSelf) {
            SetShoot();
        }
    }

    /// <summary>
    /// Turns off the laser and restores the level guns unless the spread gun still covers them.
    /// </summary>
    public void ResetLaser() {
        UIManager.Instance.DeactiveCountDownLaser();
        if (laser.activeSelf) {
            laser.GetComponent<LaserBeam>().Reset();
            laser.SetActive(false);
        }
        if (!bulletSpread.activeSelf) {
            SetShoot();
        }
    }

    public void ResetShield() {
        UIManager.Instance.DeactiveCountDownShield();
        isShield = false;
        // As in ResetAim, a spread gun or laser still running keeps the level guns off.
        if (!bulletSpread.activeSelf && !laser.activeSelf) {
            SetShoot();
        }
        SetShield();
    }

    /// <summary>
    /// Only clears the magnet countdown UI; no other state changes.
    /// </summary>
    public void ResetMagnet() {
        UIManager.Instance.DeactiveCountDownMagnet();
    }
}
