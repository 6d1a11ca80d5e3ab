/*
 * Checks the power-ups, laser beams, the electric hazard and pooled hit effects during a Classic
 * game started in the constructor. Items are found by id: id 0 is an enemy's coin, and the others
 * come from the boss prefabs under the right spawner. They are placed on the ship and collected on
 * the next step. Bosses are held still with PlaceBoss so that damage to them can be read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 14, 16, 17 and 21: power-ups, laser beams, the electric hazard and hit effects.</summary>
public class PowerTests : GameTest
{
    public PowerTests()
    {
        // This runs after the base constructor has loaded the scene afresh, so every test here
        // begins in play.
        StartGame();
    }

    /// <summary>The coin of the enemies, or the power-up that one of the bosses drops.</summary>
    static GameObject ItemPrefab(int id)
    {
        // The first boss whose dropped item has the id is used; First throws if no boss drops it.
        return id == 0 ? Right.enemy[0].GetComponent<EnemyController>().coin
            : Right.enemy.Select(e => e.GetComponent<BossController>()).First(b => b != null && b.item.GetComponent<Item>().id == id).item;
    }

    static void PickUp(int id)
    {
        // The item is placed on the ship, and the step lets it be collected.
        Place(ItemPrefab(id), Ship.transform.position.x, Ship.transform.position.y);
        Engine.Step();
    }

    [Fact]
    public void CoinHealthLevelAndBombItemsDoTheirPart()
    {
        // 4 damage leaves 6; the health item then brings it back to a full 10.
        Ship.OnHit(4);
        PickUp(0);
        Assert.Equal(1, Ship.coin);
        PickUp(1);
        Assert.Equal(10f, Ship.preHP);
        Assert.Contains("bar HealthBar: 1.00", Do("show"));
        PickUp(3);
        // The level item moves the guns from the first level to the second.
        Assert.Equal(new[] { false, true, false }, Ship.LvPlayers.Select(g => g.activeSelf));
        PickUp(6);
        // The bomb item adds a Bomb button, and every collected item has left the scene.
        Assert.Contains("buttons: Pause Bomb", Do("show"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Item"));
    }

    [Fact]
    public void TimedItemsShowADrainingBarAndEndByThemselves()
    {
        PickUp(2);
        PickUp(4);
        PickUp(5);
        PickUp(8);
        // The four timed items turn on the shield, aim, spread and magnet; the spread turns off
        // the level guns.
        Assert.True(Ship.shield.activeSelf && Ship.isAim && Ship.bulletSpread.activeSelf);
        Assert.DoesNotContain(Ship.LvPlayers, g => g.activeSelf);
        Do("wait 4");
        foreach (Image bar in new[] { UI.countDownShield, UI.countDownAim, UI.countDownDantoa, UI.countDownMagnet })
        {
            // Four seconds into a run of about eight, each bar is near half.
            Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
        }
        // By 8.1 seconds all four have ended, and the first level gun is back.
        string after = Do("wait 4.1", "show");
        Assert.DoesNotContain("ShieldBar", after);
        Assert.DoesNotContain("MagnetBar", after);
        Assert.False(Ship.shield.activeSelf || Ship.isAim || Ship.bulletSpread.activeSelf || Ship.isMagnetCountDown);
        Assert.True(Ship.LvPlayers[0].activeSelf);
    }

    [Theory]
    [InlineData(4, 7)]
    [InlineData(2, 7)]
    [InlineData(5, 7)]
    [InlineData(7, 5)]
    public void TheLevelGunsStayOffWhenAPowerUpEndsBeforeTheLaserOrSpread(int first, int second)
    {
        // The first power-up is taken 4 seconds before the second, so it ends while the second is
        // still on; ending must not turn the level guns back on.
        PickUp(first);
        Do("wait 4");
        PickUp(second);
        Do("wait 4.1");
        Assert.False(Ship.isAim || Ship.isShield);
        Assert.True(second == 7 ? Ship.laser.activeSelf : Ship.bulletSpread.activeSelf);
        Assert.DoesNotContain(Ship.LvPlayers, g => g.activeSelf);
    }

    [Fact]
    public void MagnetPullsCoinsToTheShip()
    {
        PickUp(8);
        // A coin 2 units away on each axis still reaches the ship within a second.
        Place(ItemPrefab(0), 2, 2);
        Do("wait 1");
        Assert.Equal(1, Ship.coin);
    }

    [Fact]
    public void BombHurtsEveryEnemyUnderTheSpawnerByTen()
    {
        PickUp(6);
        // The 6-hp laser enemy dies from 10, and the boss drops from 60 to 50. The enemy placed
        // under the left spawner keeps its 8, because the bomb only reaches the right spawner.
        GameObject weak = Place(Right.enemy[2], -2, 3, Right.transform), strong = PlaceBoss(3, 2, 6);
        GameObject elsewhere = Place(Right.enemyFreestyle[3], 0, 3, Left.transform);
        Engine.Step();
        Do("click Bomb");
        Assert.False(weak.activeSelf);
        Assert.Equal(50f, strong.GetComponent<BossController>().hp);
        Assert.Equal(8f, elsewhere.GetComponent<EnemyController>()._Hp);
        // The Bomb button goes once the bomb is used.
        Assert.DoesNotContain("Bomb", Do("show"));
    }

    [Fact]
    public void ItemsLeavingTheScreenAreRemoved()
    {
        // An item placed near the bottom edge is gone within half a second.
        GameObject item = Place(ItemPrefab(2), 2, -4.9f);
        Do("wait 0.5");
        Assert.False(item.activeSelf);
    }

    [Fact]
    public void PlayersLaserHurtsTheEnemyAbove()
    {
        PickUp(7);
        Assert.True(Ship.laser.activeSelf);
        Assert.DoesNotContain(Ship.LvPlayers, g => g.activeSelf);
        GameObject boss = PlaceBoss(3, 0, 2);
        Do("wait 1.5");
        // Bullets already in flight may land too; the beam starts after half a second and does 6 a
        // second.
        Assert.InRange(boss.GetComponent<BossController>().hp, 60 - 6 * 61 / 60f - 2, 60 - 6 * 55 / 60f);
        // The range allows 55 to 61 frames of beam at 60 a second, plus up to 2 from bullets.
        Assert.True(Ship.laser.GetComponent<LineRenderer>().enabled);
        // The next quarter second does 1.5, and the one after it the same in twice the frames.
        BossController hit = boss.GetComponent<BossController>();
        float hp = hit.hp;
        Do("wait 0.25");
        float harm = hp - hit.hp;
        // Halving game time and waiting twice as long must do the same harm, so the beam's damage
        // follows game time, not the frame count.
        Time.timeScale = 0.5f;
        hp = hit.hp;
        Do("wait 0.5");
        Assert.Equal(1.5f, harm, 2);
        Assert.Equal(harm, hp - hit.hp, 2);
    }

    [Fact]
    public void EnemysLaserHurtsTheShip()
    {
        // The laser enemy is placed straight above the ship, and its flight is stopped so it stays
        // there.
        GameObject enemy = Place(Right.enemy[2], 0, 0, Right.transform);
        DG.Tweening.ShortcutExtensions.DOKill(enemy.transform);
        Do("wait 1");
        // The beam starts after half a second and does 3 a second.
        Assert.InRange(Ship.preHP, 10 - 3 * 31 / 60f, 10 - 3 * 10 / 60f);
        // The health bar shows the ship's health out of 10.
        Assert.Equal(Ship.preHP / 10, UI.healthBar.fillAmount);
    }

    [Fact]
    public void ElectricHazardKillsTheShipAndBurstsPlayerBullets()
    {
        GameObject boss = PlaceBoss(6, -1.75f, 1.5f);
        // The boss's child enemy is moved off to (5, 5), so only the hazard is left near the
        // ship's fire.
        boss.GetComponentInChildren<EnemyController>().transform.position = new Vector3(5, 5);
        Do("wait 0.5");
        // Player bullets burst on the hazard into a pooled hit effect, and the boss takes none of
        // their damage.
        Assert.Contains(GameObject.FindGameObjectWithTag("ObjectPool").transform.Cast<Transform>(), t => t.name == "HitEffect" && t.gameObject.activeSelf);
        Assert.Equal(60f, boss.GetComponent<BossController>().hp);
        // The press steers the ship toward the middle of the screen, into the hazard.
        Do("press 270 480", "wait 1");
        Assert.False(Ship.gameObject.activeSelf);
        Assert.Contains("panels: GameOverPanel", Do("wait 1.1", "show"));
    }

    [Fact]
    public void HitEffectsGoBackToThePoolWhenTheirParticlesAreDone()
    {
        GameObject fx = Place(Right.enemy[0].GetComponent<EnemyController>().explosion, 0, 0);
        Do("wait 0.2");
        Assert.True(fx.activeSelf);
        Do("wait 0.2");
        Assert.False(fx.activeSelf);
        // The next explosion placed is the same object, reused from the pool.
        Assert.Same(fx, Place(Right.enemy[0].GetComponent<EnemyController>().explosion, 0, 0));
    }
}
