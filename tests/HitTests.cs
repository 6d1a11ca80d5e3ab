/*
 * Checks what happens when the ship is hurt. Enemy bullets and rams take health out of 10 and
 * shake the camera, and a shield blocks them. At zero the ship goes, and about a second later the
 * game-over panel shows the score, with buttons that revive, restart or go home. Each test starts
 * a Classic game, pokes the ship and spawners directly, and reads the screen through the show
 * command. One test checks the manager's delayed callback on its own.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 to 12 and 25: getting hit, death and the game-over panel, revive and restart.</summary>
public class HitTests : GameTest
{
    [Fact]
    public void EnemyBulletsHurtShakeTheCameraAndTheShieldBlocksAll()
    {
        StartGame();
        GameObject bullet = Right.enemy[0].GetComponentsInChildren<UbhShotCtrl>(true)[0].bulletPrefab;
        // The bullet is placed at (0, -3.5), where the ship stands at the start, so it hits on the
        // next step.
        GameObject shot = Place(bullet, 0, -3.5f);
        Engine.Step();
        // One bullet at the starting level takes 1: 10 becomes 9, and the bar reads 0.90.
        Assert.Equal(9f, Ship.preHP);
        Assert.False(shot.activeSelf);
        Assert.NotEqual(Vector3.zero.ToString(), Camera.main.transform.position.ToString());
        Assert.Contains("bar HealthBar: 0.90", Do("show"));
        Do("wait 0.2");
        // The camera shake is over within 0.2 seconds and leaves the camera back at the origin.
        Assert.Equal(Vector3.zero.ToString(), Camera.main.transform.position.ToString());
        Ship.AddShield();
        Place(bullet, 0, -3.5f);
        Do("wait 0.1");
        // Still 9 after the shielded hit.
        Assert.Equal(9f, Ship.preHP);
    }

    [Fact]
    public void RammingCostsATenthOfTheEnemysHpPlusOneAndHurtsItByTen()
    {
        StartGame();
        // The laser enemy (6 hp) does not fire at once.
        GameObject enemy = Place(Right.enemy[2], 0, -3.5f, Right.transform);
        Engine.Step();
        // Ramming the 6-hp enemy costs 6 / 10 + 1 = 1.6, leaving 8.4; the enemy's 6 hp cannot
        // survive the 10 it takes.
        Assert.Equal(10f - (6f / 10 + 1), Ship.preHP, 3);
        Assert.False(enemy.activeSelf);
    }

    [Fact]
    public void DeathShowsTheGameOverPanelAfterTheExplosionAndKeepsTheBestScore()
    {
        StartGame();
        Do("wait 2");
        Ship.AddCoin(30);
        Ship.OnHit(10);
        Assert.False(Ship.gameObject.activeSelf);
        Assert.True(Manager.Instance.isEndGame);
        // The panel is still hidden 0.9 seconds after death and is up by 1.1 seconds.
        Assert.DoesNotContain("GameOverPanel", Do("wait 0.9", "show"));
        // Bullets still in flight may add a kill before the panel shows.
        string over = Do("wait 0.2", "show");
        Assert.True(Ship.coin >= 30);
        Assert.Contains("panels: GameOverPanel\nbuttons: Video Restart Home\ntext Score: " + Ship.coin + "\ntext LevelTitle: Level\ntext Level: 01", over);
        // The game-over panel freezes game time, and going home sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Ship.coin, PlayerPrefs.GetInt("ScoreClassic"));
        Assert.StartsWith("panels: MainPanel", Do("click Home", "show"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("text ScoreClassic: " + Ship.coin, Do("click HighScore", "show"));
    }

    [Fact]
    public void ReviveBringsTheShipBackWithFullHealth()
    {
        StartGame();
        // The ship is moved away first so the revive is seen to put it back at (0, -3.5).
        Do("press 400 480", "wait 1", "release");
        Ship.OnHit(10);
        Do("wait 1.1", "click Video");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector3(0, -3.5f).ToString(), Ship.transform.position.ToString());
        Assert.Equal(10f, Ship.preHP);
        string play = Do("show");
        Assert.Contains("panels: PlayPanel", play);
        Assert.Contains("bar HealthBar: 1.00", play);
        Assert.Contains("ship:", play);
        Assert.False(Manager.Instance.isEndGame);
    }

    [Fact]
    public void RestartAfterDeathGoesBackToLevelOneWithoutTheIntro()
    {
        StartGame();
        // Both spawners are set to level 4, so a restart is seen to drop them back to 0.
        Right.level = Left.level = 4;
        Do("wait 3");
        Ship.AddCoin(12);
        Ship.OnHit(10);
        Do("wait 1.1", "click Restart");
        Assert.Contains("panels: PlayPanel\nbuttons: Pause\ntext Score: 0", Do("show"));
        Assert.Equal(0, Right.level);
        Assert.Equal(0, Ship.coin);
        // With no intro, enemies are already out 1.6 seconds after the restart.
        Do("wait 1.6");
        Assert.NotEmpty(Right.GetComponentsInChildren<EnemyController>());
        Assert.Contains("text Level: 01", Do("show"));
    }

    [Fact]
    public void RestartFromPauseGoesBackToLevelOne()
    {
        StartGame();
        Right.level = Left.level = 4;
        Do("wait 3", "click Pause", "click Restart");
        Assert.Equal(1f, Time.timeScale);
        Do("wait 1.6");
        Assert.Equal(0, Left.level);
        Assert.Contains("text Level: 01", Do("show"));
    }

    [Fact]
    public void RunFunctCallsBackAfterTheGivenGameTime()
    {
        bool called = false;
        // A 2-second delay: not yet called at 1.9 seconds, called by 2.1.
        Manager.Instance.RunFunct(() => called = true, 2);
        Do("wait 1.9");
        Assert.False(called);
        Do("wait 0.2");
        Assert.True(called);
    }
}
