using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 4 to 12: waves, winning, free-style, steering, shooting, getting hit, death, revive, restart.</summary>
public class PlayTests : GameTest
{
    static EnemyController[] Enemies(GenEnemy spawner)
    {
        return spawner.GetComponentsInChildren<EnemyController>();
    }

    [Fact]
    public void BothSpawnersSendEachLevelAndTheNextStartsWhenNoneIsLeft()
    {
        StartGame();
        // The ship holds its fire behind its shield, so every enemy stays in play until its flight ends.
        Ship.AddShield();
        foreach (GameObject gun in Ship.LvPlayers)
        {
            gun.SetActive(false);
        }
        Do("wait 1.6");
        // Level 0 drops its enemies above the screen and they fly straight down.
        Assert.Single(Enemies(Left));
        Assert.Single(Enemies(Right));
        Vector3 p = Enemies(Right)[0].transform.position;
        Assert.InRange(p.y, 4.5f, 5.5f);
        Do("wait 1");
        Assert.Equal(p.x, Enemies(Right)[0].transform.position.x);
        Assert.True(Enemies(Right)[0].transform.position.y < p.y - 1);
        Assert.Equal(2, Enemies(Right).Length);
        Do("wait 12");
        Assert.Equal(1, Right.level);
        Assert.Equal(1, Left.level);
        Assert.Contains("text Level: 02", Do("show"));
    }

    [Fact]
    public void PassingTheLastLevelWinsAndKeepsTheBestScore()
    {
        StartGame();
        Right.level = Left.level = Right.data.count.Count;
        Ship.AddCoin(25);
        string win = Do("wait 1.2", "show");
        Assert.Contains("panels: WinPanel\nbuttons: Home\ntext Score: 25", win);
        Assert.DoesNotContain("ship:", win);
        Assert.Equal(25, PlayerPrefs.GetInt("ScoreClassic"));
        Assert.StartsWith("panels: MainPanel", Do("click Home", "show"));
    }

    [Fact]
    public void FreeStyleSendsEndlessEnemiesAndOneHitEndsTheRun()
    {
        StartGame("FreeStyle");
        Assert.False(UI.bgLevel.activeSelf);
        Assert.DoesNotContain("HealthBar", Do("show"));
        // Behind a shield until the enemies are counted, since one hit would end the run.
        Ship.AddShield();
        Do("wait 3.5");
        // Each side drops its enemies on the other half of the screen; shot ones stay under it, inactive.
        Assert.NotEmpty(Left.GetComponentsInChildren<EnemyController>(true));
        Assert.All(Left.GetComponentsInChildren<EnemyController>(true), e => Assert.True(e.transform.position.x >= 0));
        Assert.All(Right.GetComponentsInChildren<EnemyController>(true), e => Assert.True(e.transform.position.x < 0));
        Assert.NotEmpty(Right.GetComponentsInChildren<EnemyController>(true));
        Ship.ResetShield();
        Ship.OnHit(1);
        Assert.Contains("panels: GameOverPanel", Do("wait 1.1", "show"));
    }

    [Fact]
    public void DirectSteeringEasesTheShipTowardThePointer()
    {
        StartGame();
        Do("press 400 480", "wait 0.05");
        Vector3 p = Ship.transform.position;
        Assert.InRange(p.x, 0.1f, 1.3f);
        Do("wait 1");
        // The pointer at (400, 480) is (1.35, 0) in the world; the ship flies a unit above the finger.
        Assert.Equal(1.354f, Ship.transform.position.x, 2);
        Assert.Equal(1f, Ship.transform.position.y, 2);
    }

    [Fact]
    public void TouchSteeringFollowsTheDragAndTheChoiceIsKept()
    {
        Do("click Setting", "click Touch", "click Back");
        Assert.Equal(1, PlayerPrefs.GetInt("Move"));
        StartGame();
        Do("press 100 100", "wait 0.1", "move 196 196", "wait 0.1");
        Assert.Equal(new Vector3(1, -2.5f).ToString(), Ship.transform.position.ToString());
        Do("release", "wait 0.1", "press 300 300", "wait 0.1");
        Assert.Equal(new Vector3(1, -2.5f).ToString(), Ship.transform.position.ToString());
        SceneManager.LoadScene(1);
        Engine.Step();
        Assert.True(UI.touchMove.activeSelf);
    }

    [Fact]
    public void BulletsKillEnemiesWhichExplodeDropCoinsAndScore()
    {
        StartGame();
        Do("wait 0.5");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("PlayerBullet"));
        // The free-style enemy C (8 hp, 3 points, 3 coins) is not used by the first levels.
        GameObject enemy = Place(Right.enemyFreestyle[3], 0, -1, Right.transform);
        DG.Tweening.ShortcutExtensions.DOKill(enemy.transform);
        int coins = Ship.coin;
        for (int i = 0; i < 180 && enemy.activeSelf; i++)
        {
            Engine.Step();
        }
        Assert.False(enemy.activeSelf);
        Assert.Equal(coins + 3, Ship.coin);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Item").Length);
        Assert.Contains(Right.transform.Cast<Transform>(), t => t.name == "HitEffect");
        // Bullets that leave the screen go back to the pool, so only a screenful is ever in play.
        Do("wait 5");
        Assert.InRange(GameObject.FindGameObjectsWithTag("PlayerBullet").Length, 1, 9);
    }
}
