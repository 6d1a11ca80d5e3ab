/*
 * Builds each scene by adding components to new GameObjects and setting their fields directly.
 * Register sizes the window and hands SceneManager one builder per scene index. BuildGame makes
 * the shared objects first (camera, background, manager, pool, path). It then makes templates
 * under the inactive Prefabs object, then enemies and bosses, then the two spawners, then the
 * player, and last the UI that points at all of these. Two static fields carry state between the
 * helpers: Canvas is replaced by each build, and prefabs must be set before any helper that
 * parents templates to it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes out of the game's own classes, wired as its Unity scenes would be: 0 the
/// loading scene, 1 the game. Art is blank. Prefabs are kept under an inactive "Prefabs" object.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Laser turns these into layer masks with 1 &lt;&lt; layer, so EnemyLayer 8 gives 256 and
    /// PlayerLayer 9 gives 512.
    /// </summary>
    public const int EnemyLayer = 8, PlayerLayer = 9;

    /// <summary>The root of the last built scene's UI, which the start reads.</summary>
    public static Transform Canvas;

    /// <summary>
    /// Parent for every template; Bullet, Effect, ItemPrefab, Enemy, Laser and Boss read it, so
    /// BuildGame assigns it before calling any of them.
    /// </summary>
    static Transform prefabs;
    /// <summary>
    /// The UI swaps between these two for the sound icons, and Commands.Show prints a sprite's
    /// name, so the player sees "on" or "off".
    /// </summary>
    static readonly Sprite activeSound = new Sprite { name = "on" }, deactiveSound = new Sprite { name = "off" };

    public static void Register()
    {
        // Commands.Visible tests positions against Screen.width and Screen.height, so this 540 by
        // 960 size is the visible area.
        Screen.SetResolution(540, 960, false);
        // The builders run when their scene loads; Program loads index 0, which runs BuildLoading.
        UnityEngine.SceneManagement.SceneManager.AddScene(0, BuildLoading);
        UnityEngine.SceneManagement.SceneManager.AddScene(1, BuildGame);
    }

    static void BuildLoading()
    {
        // The loading scene's own canvas; BuildUI replaces it with the game's canvas when scene 1
        // is built.
        Canvas = Obj("Canvas", null).transform;
        // The bar is a child of Canvas and is also handed to ManagerLoading as its loading image.
        Obj("Loading", Canvas).AddComponent<ManagerLoading>().loadingImg = Bar("LoadingBar", Canvas);
        // LoadingBar is the only Image under this canvas, so this starts that bar empty.
        Canvas.GetComponentInChildren<Image>().fillAmount = 0;
    }

    static void BuildGame()
    {
        GameObject cam = Obj("Main Camera", null, 0, 0);
        // The tag makes this Camera.main. It is built first, so anything below that reads
        // Camera.main finds it.
        cam.tag = "MainCamera";
        // At z -10 the camera sits in front of the play plane at z 0, where every other object is
        // placed.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<CreateEdge>();
        // The background is three screens tall, so its 3D collider stays under the pointer as it scrolls.
        GameObject bg = Obj("Background", null);
        bg.transform.localScale = new Vector3(6, 30, 1);
        bg.AddComponent<BoxCollider>();
        Scroll scroll = bg.AddComponent<Scroll>();
        Obj("Manager", null).AddComponent<Manager>();
        Obj("EventSystem", null).AddComponent<EventSystem>();
        Transform pool = Obj("ObjectPool", null).transform;
        // EnemyController finds the coin pool by this tag, and the same transform is also handed
        // to the player.
        pool.tag = "ObjectPool";
        Path path = Obj("Path", null).AddComponent<Path>();

        prefabs = Obj("Prefabs", null).transform;
        // Turned off before any template is added, so templates never run OnEnable. For an enemy,
        // OnEnable would start its guns and movement.
        prefabs.gameObject.SetActive(false);
        GameObject playerBullet = Bullet("PlayerBullet", 1);
        GameObject enemyBullet = Bullet("EnemyBullet", 1);
        // The hit effect lasts 0.3 seconds; the bomb and ship explosions last 1.
        GameObject hitFx = Effect("HitEffect", 0.3f), boomFx = Effect("BoomEffect", 1), shipFx = Effect("ShipExplosion", 1);
        GameObject bossFx = Obj("BossExplosion", prefabs);
        bossFx.AddComponent<Animator>().AddEvent(null, 1, "DestroyParentObject");
        bossFx.AddComponent<ExplosionBoss>();
        // The coin is item id 0 with gravity 0.5; the power-ups below use 0.1, so they fall more
        // slowly.
        GameObject coin = ItemPrefab("Coin", 0, 0.5f);
        // Nine slots so that items[id] is the pick-up with that id. Slot 0 stays null because the
        // coin is built apart.
        var items = new GameObject[9];
        for (int id = 1; id < 9; id++)
        {
            items[id] = ItemPrefab("Item" + id, id, 0.1f);
        }
        // Arguments after the name are hp, score points and coins dropped: EnemyA takes 3 damage
        // and drops 1 coin. A null parent puts it under prefabs.
        GameObject enemyA = Enemy("EnemyA", 3, 1, 1, coin, hitFx, null);
        // Enemy guns fire at 270 while the player's fire at 90, the opposite way. EnemyB's 250,
        // 270 and 290 make a three-way fan 20 degrees apart.
        Gun(enemyA.transform, enemyBullet, 4, 2.5f, 270);
        GameObject enemyB = Enemy("EnemyB", 5, 2, 2, coin, hitFx, null);
        Gun(enemyB.transform, enemyBullet, 4, 2.5f, 250, 270, 290);
        GameObject enemyLaser = Enemy("EnemyLaser", 6, 3, 2, coin, hitFx, null);
        // This laser targets PlayerLayer with power 3, and its ray begins 0.5 below the enemy.
        Laser(enemyLaser.transform, PlayerLayer, 3, -0.5f);
        GameObject enemyC = Enemy("EnemyC", 8, 3, 3, coin, hitFx, null);
        Gun(enemyC.transform, enemyBullet, 5, 1.5f, 270);
        // The spawners' main list: three plain enemies, then eight bosses in order. Each boss
        // carries a different power-up. EnemyC is only in the freestyle list below.
        var enemy = new[]
        {
            enemyA, enemyB, enemyLaser,
            PathBoss("Boss1", 6, false, coin, bossFx, items[3], enemyBullet),
            PathBoss("Boss2", 8, true, coin, bossFx, items[7], enemyBullet),
            PartsBoss("Boss3", coin, bossFx, items[5], enemyBullet),
            ElectricBoss("Boss4", coin, bossFx, items[4], enemyBullet, hitFx),
            PathBoss("Boss5", 6, false, coin, bossFx, items[2], enemyBullet),
            PathBoss("Boss6", 8, true, coin, bossFx, items[6], enemyBullet),
            PartsBoss("Boss7", coin, bossFx, items[8], enemyBullet),
            ElectricBoss("Boss8", coin, bossFx, items[1], enemyBullet, hitFx),
        };

        Transform enemies = Obj("Enemies", null).transform;
        // Both spawners sit 6.5 units up, 3.5 either side of centre, and share the same enemy
        // lists and path. They differ only in their DataEnemy subclass.
        GenEnemy left = Spawner<DataEnemy_Left>("GenEnemyLeft", enemies, -3.5f, enemy, new[] { enemyA, enemyB, enemyLaser, enemyC }, path);
        GenEnemy right = Spawner<DataEnemy_Right>("GenEnemyRight", enemies, 3.5f, enemy, new[] { enemyA, enemyB, enemyLaser, enemyC }, path);
        // Only the right spawner is tagged, and the boss health bar below is wired to this same
        // spawner.
        right.tag = "GenEnemy";

        // Built after the templates, because it needs the player bullet and explosions, and before
        // BuildUI, which wires the player and spawners into the UI.
        PlaneController player = Player(playerBullet, shipFx, boomFx, pool);
        BuildUI(player, left, right, scroll);
    }

    static PlaneController Player(GameObject bullet, GameObject shipFx, GameObject boomFx, Transform pool)
    {
        // Starts on the spawn point made below, at the same (0, -3.5).
        GameObject go = Obj("Player", null, 0, -3.5f);
        go.tag = "Player";
        // On PlayerLayer so the enemy laser's mask of 512 hits it.
        go.layer = PlayerLayer;
        go.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        // A kinematic body gives trigger events without gravity or pushes moving the ship.
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        go.AddComponent<ShakeCamera>();
        PlaneController p = go.AddComponent<PlaneController>();
        p.anim = go.AddComponent<Animator>();
        p.speedMove = 10;
        p.distanceToHand = 1;
        // One gun object for each weapon level: one, two and then three streams. Each gets speed
        // 10 and interval 0.2 from Guns.
        p.LvPlayers = new[]
        {
            Guns("Gun1", go.transform, bullet, 90),
            Guns("Gun2", go.transform, bullet, 88, 92),
            Guns("Gun3", go.transform, bullet, 80, 90, 100),
        };
        // Five bullets 15 degrees apart, from 60 to 120, fired every 0.3 seconds.
        p.bulletSpread = Gun(go.transform, bullet, 10, 0.3f, 60, 75, 90, 105, 120);
        p.bulletSpread.name = "Spread";
        // The player's laser targets EnemyLayer (mask 256), hits with power 6 and begins 0.5 above
        // the ship.
        p.laser = Laser(go.transform, EnemyLayer, 6, 0.5f);
        p.shield = Obj("Shield", go.transform);
        p._ExplosionPrefab = shipFx;
        p._ExplosionBoom = boomFx;
        p.objectPool = pool;
        p.pointBornPlayer = Obj("SpawnPoint", null, 0, -3.5f).transform;
        // Every power-up gets the same time of 8, in the same unit that the ship's countdowns use.
        p.timeItemActive = p.AimtimeItemActive = p.DantoatimeItemActive = p.LasertimeItemActive = p.ShieldtimeItemActive = p.MagnettimeItemActive = 8;
        // This loop visits only direct children, so each level gun, the spread, the laser and the
        // shield start off and the items turn them on.
        foreach (Transform child in go.transform)
        {
            child.gameObject.SetActive(false);
        }
        // Kept off until a game is started from the UI.
        go.SetActive(false);
        return p;
    }

    static void BuildUI(PlaneController player, GenEnemy left, GenEnemy right, Scroll scroll)
    {
        // UI positions are in pixels: the canvas scales them to the world, a hundred to a unit.
        Canvas = Obj("Canvas", null).transform;
        Canvas.localScale = new Vector3(0.01f, 0.01f, 1);
        UIManager ui = Canvas.gameObject.AddComponent<UIManager>();
        ui.player = player;
        ui.genEnemy_Left = left;
        ui.genEnemy_Right = right;
        ui.scrollBg = scroll;
        ui.activeSound = activeSound;
        ui.deactiveSound = deactiveSound;

        // Only the main panel starts shown. Commands.Show lists the active children of Canvas
        // whose names end in Panel.
        Transform main = Panel("MainPanel", true);
        ui.mainPanel = main.gameObject;
        ui.trnTitle = Obj("Title", main, 0, 300).transform;
        ui.trnPlayer = Obj("MenuShip", main, 0, -300).transform;
        ui.trnBtnClassic = Btn("Classic", main, ui.PressedButtonClassic).transform;
        ui.trnBtnFreeStyle = Btn("FreeStyle", main, ui.PressedButtonFreestyle).transform;
        Transform other = Obj("Other", main, 0, -150).transform;
        ui.trnBtnOther = other;
        Btn("HighScore", other, ui.PressedButtonHighScore);
        Btn("Setting", other, ui.PressedButtonSetting);
        Btn("Rate", other, ui.PressButtonRate);
        // The Image is added to the button's own object, so the sound icon and the button share a
        // name.
        ui.sound = Btn("Sound", other, ui.PressedButtonSound).gameObject.AddComponent<Image>();
        ui.goEffPlayer = Obj("EffPlayer", Canvas);
        ui.goEffPlayer.SetActive(false);

        Transform option = Panel("OptionPanel", false);
        ui.optionPanel = option.gameObject;
        // The marker is a child of the Touch button and goes in and out with that button.
        ui.touchMoveOptionPanel = Obj("TouchSelected", Btn("Touch", option, ui.PressedTouchButtonOptionPanel).transform);
        ui.directMoveOptionPanel = Obj("DirectSelected", Btn("Direct", option, ui.PressedDirectButtonOptionPanel).transform);
        ui.audioSlider = Obj("Volume", option).AddComponent<Slider>();
        // The slider's value is dropped here, so ChangeAudioSlider gets no argument.
        ui.audioSlider.onValueChanged.AddListener(v => ui.ChangeAudioSlider());
        Btn("Back", option, ui.PressedButtonBack);

        Transform high = Panel("HighScorePanel", false);
        ui.highScorePanel = high.gameObject;
        ui.scoreClassic = Label("ScoreClassic", high);
        ui.scoreFreeStyle = Label("ScoreFreeStyle", high);
        Btn("Back", high, ui.PressedButtonBack);

        Transform play = Panel("PlayPanel", false);
        ui.playPanel = play.gameObject;
        ui.scoreText = Label("Score", play);
        ui.levelTextPlayPanel = Label("Level", play);
        ui.healthObj = Obj("Health", play);
        ui.healthBar = Bar("HealthBar", ui.healthObj.transform);
        ui.countDownItemObj = Obj("ItemTime", play);
        ui.coundDownItem = Bar("ItemBar", ui.countDownItemObj.transform);
        ui.countDownAim = Bar("AimBar", play);
        ui.countDownDantoa = Bar("SpreadBar", play);
        ui.countDownLaser = Bar("LaserBar", play);
        ui.countDownShield = Bar("ShieldBar", play);
        ui.countDownMagnet = Bar("MagnetBar", play);
        // All countdown bars start hidden, including the item bar inside ItemTime.
        foreach (Image bar in new[] { ui.coundDownItem, ui.countDownAim, ui.countDownDantoa, ui.countDownLaser, ui.countDownShield, ui.countDownMagnet })
        {
            bar.gameObject.SetActive(false);
        }
        Btn("Pause", play, ui.OnPauseGame);
        GameObject bombSlot = Obj("BombSlot", play);
        bombSlot.AddComponent<AudioSource>();
        // The bomb button calls the player directly, and the player holds the button so it can
        // show it when a bomb is picked up.
        player.boomItem = Btn("Bomb", bombSlot.transform, player.ActiveBoom).gameObject;
        player.boomItem.SetActive(false);

        Transform pause = Panel("PausePanel", false);
        ui.pausePanel = pause.gameObject;
        Btn("Resume", pause, ui.OnResumeGame);
        Btn("Restart", pause, ui.RestartBtnPausePanel);
        Btn("Home", pause, ui.PressedButtonHomePausePanel);
        ui.sound1 = Btn("Sound", pause, ui.PressedButtonSound).gameObject.AddComponent<Image>();
        ui.touchMove = Obj("TouchSelected", Btn("Touch", pause, ui.PressedTouchButton).transform);
        ui.directMove = Obj("DirectSelected", Btn("Direct", pause, ui.PressedDirectButton).transform);

        Transform over = Panel("GameOverPanel", false);
        ui.gameOverPanel = over.gameObject;
        ui.scoreTextGameOverPanel = Label("Score", over);
        ui.LevelObj = Label("LevelTitle", over);
        // Set here because Label leaves text empty.
        ui.LevelObj.text = "Level";
        ui.levelTextGameOverPanel = Label("Level", over);
        ui.btnShowVideo = Btn("Video", over, ui.OnClickShowVideo);
        Btn("Restart", over, ui.RestartBtnGameOverPanel);
        Btn("Home", over, ui.GameOver2);

        Transform win = Panel("WinPanel", false);
        ui.winPanel = win.gameObject;
        ui.scoreTextWinPanel = Label("Score", win);
        Btn("Home", win, ui.PressedButtonBack);

        ui.bgLevel = Obj("LevelBackground", Canvas);
        ui.bgLevel.SetActive(false);
        ui.completeLevel = Obj("CompleteLevel", Canvas);
        ui.completeLevel.AddComponent<Animator>().AddEvent("levelAnim", 2, "OnCompleteAnim");
        ui.completeLevel.AddComponent<CompleteLevel>();
        ui.levelText = Label("LevelBanner", Canvas);
        ui.levelText.gameObject.SetActive(false);

        GameObject bossHealth = Obj("BossHealth", Canvas);
        // The boss bar gets the right spawner's object, the same one tagged GenEnemy above.
        Bar("BossBar", bossHealth.transform).gameObject.AddComponent<HealthEnemy>().genEnemy = right.gameObject;
    }

    /// <summary>
    /// A null parent leaves the object at the scene root. The position is local, with z 0.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// Always parented to the current Canvas, so it only works once BuildUI has set Canvas.
    /// </summary>
    static Transform Panel(string name, bool shown)
    {
        GameObject go = Obj(name, Canvas);
        go.SetActive(shown);
        return go.transform;
    }

    static Button Btn(string name, Transform parent, UnityAction onClick)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    static Text Label(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// Commands.Show prints Filled images as bars with their fill amount, and any other image as an
    /// icon with its sprite name.
    /// </summary>
    static Image Bar(string name, Transform parent)
    {
        Image bar = Obj(name, parent).AddComponent<Image>();
        bar.type = Image.Type.Filled;
        return bar;
    }

    /// <summary>
    /// The name is also the tag. EnemyController recognises player bullets by it, and Show counts
    /// bullets by both tags.
    /// </summary>
    static GameObject Bullet(string tag, float power)
    {
        GameObject go = Obj(tag, prefabs);
        go.tag = tag;
        go.transform.localScale = new Vector3(0.15f, 0.3f, 1);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BulletController>()._Power = power;
        return go;
    }

    static GameObject Effect(string name, float duration)
    {
        GameObject go = Obj(name, prefabs);
        go.AddComponent<ParticleSystem>().duration = duration;
        go.AddComponent<ExplosionBullet>();
        return go;
    }

    static GameObject ItemPrefab(string name, int id, float gravity)
    {
        GameObject go = Obj(name, prefabs);
        go.tag = "Item";
        go.transform.localScale = new Vector3(0.4f, 0.4f, 1);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        go.AddComponent<Rigidbody2D>().gravityScale = gravity;
        go.AddComponent<Item>().id = id;
        return go;
    }

    /// <summary>
    /// A given parent wins over prefabs, so boss parts are built inside their boss.
    /// </summary>
    static GameObject Enemy(string name, float hp, int point, int coins, GameObject coin, GameObject fx, Transform parent)
    {
        GameObject go = Obj(name, parent ?? prefabs);
        go.tag = "Enemy";
        go.layer = EnemyLayer;
        go.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        EnemyController e = go.AddComponent<EnemyController>();
        e.maxHp = hp;
        e.point = point;
        e.countCoin = coins;
        e.coin = coin;
        e.explosion = fx;
        return go;
    }

    static GameObject Gun(Transform parent, GameObject bullet, float speed, float interval, params float[] angles)
    {
        // All guns are named Gun; Guns wraps them in a named object so each weapon level can be
        // switched as one.
        UbhShotCtrl shot = Obj("Gun", parent).AddComponent<UbhShotCtrl>();
        shot.bulletPrefab = bullet;
        shot.speed = speed;
        shot.interval = interval;
        shot.angles = angles;
        return shot.gameObject;
    }

    static GameObject Guns(string name, Transform parent, GameObject bullet, params float[] angles)
    {
        GameObject go = Obj(name, parent);
        Gun(go.transform, bullet, 10, 0.2f, angles);
        return go;
    }

    static GameObject Laser(Transform parent, int hitLayer, float power, float begin)
    {
        GameObject go = Obj("Laser", parent);
        go.AddComponent<LineRenderer>();
        go.AddComponent<Animator>().AddEvent("startLaser", 0.5f, "actvieLaser");
        LaserBeam laser = go.AddComponent<LaserBeam>();
        laser.rayBeginPos = Obj("RayBegin", go.transform, 0, begin).transform;
        laser.laserGlow = Obj("Glow", go.transform).transform;
        // The hit and melt emitters are templates under the inactive prefabs, not children of the
        // laser.
        laser.laserHitEmitter = Obj("LaserHit", prefabs);
        laser.laserMeltEmitter = Obj("LaserMelt", prefabs);
        laser.enemyHitLayer = 1 << hitLayer;
        laser.maxLaserSize = 10;
        laser.laserGlowMultiplier = 1;
        laser.rayDuration = 2;
        laser.power = power;
        return go;
    }

    /// <summary>
    /// Every boss gets 60 hp, 20 points and 5 coins. Its parts' own 60 hp never drops, because
    /// EnemyController passes all damage to the boss.
    /// </summary>
    static BossController Boss(string name, string tag, GameObject coin, GameObject fx, GameObject item)
    {
        GameObject go = Obj(name, prefabs);
        go.tag = tag;
        BossController boss = go.AddComponent<BossController>();
        boss.maxHp = boss.hp = 60;
        boss.point = 20;
        boss.coin = coin;
        boss.countCoin = 5;
        boss.explosion = fx;
        boss.item = item;
        return boss;
    }

    static GameObject PathBoss(string name, float speedMove, bool rotate, GameObject coin, GameObject fx, GameObject item, GameObject bullet)
    {
        BossController boss = Boss(name, "Enemy", coin, fx, item);
        boss.isMove = true;
        boss.speedMove = speedMove;
        boss.isRotate = rotate;
        boss.speedRotate = 3;
        // The hull gives no points or coins itself; only the boss scores.
        Enemy("Hull", 60, 0, 0, coin, fx, boss.transform).transform.localScale = new Vector3(1.5f, 1.5f, 1);
        Gun(boss.transform, bullet, 4, 1.2f, 240, 270, 300);
        // Only rotating bosses get wings, 1.2 units to either side of the hull.
        if (rotate)
        {
            Enemy("Wing", 60, 0, 0, coin, fx, boss.transform).transform.localPosition = new Vector3(1.2f, 0);
            Enemy("Wing", 60, 0, 0, coin, fx, boss.transform).transform.localPosition = new Vector3(-1.2f, 0);
        }
        return boss.gameObject;
    }

    static GameObject PartsBoss(string name, GameObject coin, GameObject fx, GameObject item, GameObject bullet)
    {
        // The root is tagged Boss8, not Enemy. Show still counts this boss through its four
        // Enemy-tagged parts, which all sit at the boss's centre with one gun each.
        BossController boss = Boss(name, "Boss8", coin, fx, item);
        for (int i = 0; i < 4; i++)
        {
            Gun(Enemy("Part", 60, 0, 0, coin, fx, boss.transform).transform, bullet, 4, 2, 270);
        }
        return boss.gameObject;
    }

    static GameObject ElectricBoss(string name, GameObject coin, GameObject fx, GameObject item, GameObject bullet, GameObject hitFx)
    {
        // Same as a path boss, moving at speed 10 without rotating, plus the electric hazard.
        GameObject go = PathBoss(name, 10, false, coin, fx, item, bullet);
        // The hazard hangs below and beside the hull, so straight fire from under the hull reaches it.
        GameObject electric = Obj("Electric", go.transform, 1.75f, -1.5f);
        electric.transform.localScale = new Vector3(1.5f, 0.3f, 1);
        electric.AddComponent<BoxCollider2D>().isTrigger = true;
        electric.AddComponent<Electric>().explosionBulletPlayer = hitFx;
        return go;
    }

    /// <summary>
    /// T picks the spawner's DataEnemy subclass, added to the same object as its data. Spawners
    /// start off until the game turns them on.
    /// </summary>
    static GenEnemy Spawner<T>(string name, Transform parent, float x, GameObject[] enemy, GameObject[] freestyle, Path path) where T : DataEnemy
    {
        // Placed 6.5 units up, inside a parent that sits at the origin.
        GameObject go = Obj(name, parent, x, 6.5f);
        GenEnemy gen = go.AddComponent<GenEnemy>();
        gen.data = go.AddComponent<T>();
        gen.enemy = enemy;
        gen.enemyFreestyle = freestyle;
        gen.path = path;
        go.SetActive(false);
        return gen;
    }
}
