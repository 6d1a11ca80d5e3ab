/*
 * Checks bosses through the running game: how a boss enters and follows its path, the health bar
 * that follows it, what a death drops and scores, its health after recycling, where its explosion
 * shows, hits from straight fire, and its moving parts. xUnit builds the class anew for each test,
 * so every test starts its own game. The tests then place bosses or raise the spawners' level,
 * advance time, and read positions, health, tags and the show text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 15: bosses, their health bar and their death.</summary>
public class BossTests : GameTest
{
    public BossTests()
    {
        StartGame();
    }

    [Fact]
    public void BossEntersFromAboveThenFollowsItsPathWithItsHealthBar()
    {
        // Level 10 sends the first boss from the right spawner.
        Right.level = Left.level = 9;
        // Steps at most 120 frames and stops as soon as the right spawner has a boss child. If
        // none comes, boss is null below and the test fails there.
        for (int i = 0; i < 120 && Right.GetComponentInChildren<BossController>() == null; i++)
        {
            Engine.Step();
        }
        BossController boss = Right.GetComponentInChildren<BossController>();
        // The boss starts at y 5.5, checked to one decimal place. It must then stay on path[0]
        // through the first 2.5 of waiting and have left it by 3.
        Assert.Equal(5.5f, boss.transform.position.y, 1);
        Vector3 start = boss.path[0];
        Do("wait 2.5");
        Assert.Equal(start.ToString(), boss.transform.position.ToString());
        Do("wait 0.5");
        Assert.NotEqual(start.ToString(), boss.transform.position.ToString());
        boss.GetComponentInChildren<EnemyController>().HitEnemy(15);
        string show = Do("wait 0.02", "show");
        // The bar text is hp over _Hp with two decimals and a point under any culture, so 30 of 40
        // would read 0.75.
        Assert.Contains("bar BossBar: " + (boss.hp / boss._Hp).ToString("F2", System.Globalization.CultureInfo.InvariantCulture), show);
        Assert.True(boss.hp <= 45);
        Assert.Contains("bosses: 1", show);
        Vector3 bar = GameScene.Canvas.GetComponentInChildren<HealthEnemy>().transform.parent.position;
        Assert.Equal(boss.transform.position.x, bar.x, 1);
        Assert.Equal(boss.transform.position.y + 0.5f, bar.y, 1);
    }

    [Fact]
    public void DeadBossDropsCoinsScoresExplodesAndOnlyTheLastDropsItsItem()
    {
        GameObject first = PlaceBoss(3, -1, 2), last = PlaceBoss(7, 1, 2);
        int coins = Ship.coin;
        first.GetComponentInChildren<EnemyController>().HitEnemy(60);
        Assert.False(first.activeSelf);
        Assert.Equal(coins + 20, Ship.coin);
        // The first death gives five items. The last boss must add six more to reach 11, and only
        // one of all eleven may have id 2.
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Item").Length);
        last.GetComponentInChildren<EnemyController>().HitEnemy(60);
        GameObject[] items = GameObject.FindGameObjectsWithTag("Item");
        Assert.Equal(11, items.Length);
        Assert.Single(items, i => i.GetComponent<Item>().id == 2);
        // The explosion is the child of Right named BossExplosion. It shows at once and is hidden
        // after 1.05 of waiting.
        GameObject explosion = Right.transform.Cast<Transform>().First(t => t.name == "BossExplosion").gameObject;
        Assert.True(explosion.activeSelf);
        Do("wait 1.05");
        Assert.False(explosion.activeSelf);
    }

    [Fact]
    public void ARecycledBossComesBackWithTheHealthOfItsLevel()
    {
        Right.level = 10;
        GameObject boss = PlaceBoss(3, 0, 2);
        Assert.Equal(75f, boss.GetComponent<BossController>().hp);
        boss.GetComponentInChildren<EnemyController>().HitEnemy(80);
        // A hit of 80 is more than the boss's 75 health. The same object must come back when
        // placed again, with both _Hp and hp at 75.
        Assert.Same(boss, PlaceBoss(3, 0, 2));
        Assert.Equal(75f, boss.GetComponent<BossController>()._Hp);
        Assert.Equal(75f, boss.GetComponent<BossController>().hp);
    }

    [Fact]
    public void ABossOfTwoStillPartsExplodesWhereItsPartIs()
    {
        // Keeps the first two parts, counting inactive ones, and destroys the rest before the boss
        // is placed at (2, 3).
        foreach (EnemyController part in Right.enemy[5].GetComponentsInChildren<EnemyController>(true).Skip(2))
        {
            Object.Destroy(part.gameObject);
        }
        Place(Right.enemy[5], 2, 3, Right.transform).GetComponentInChildren<EnemyController>().HitEnemy(60);
        Transform explosion = Right.transform.Cast<Transform>().First(t => t.name == "BossExplosion");
        Assert.Equal(new Vector3(2, 3).ToString(), explosion.position.ToString());
    }

    [Fact]
    public void StraightFireFromBelowReachesTheHullOfAnElectricBoss()
    {
        GameObject boss = PlaceBoss(6, Ship.transform.position.x, 1.5f);
        Do("wait 1");
        Assert.True(boss.GetComponent<BossController>().hp < 60);
    }

    [Fact]
    public void BossesSpinOrSetTheirPartsMoving()
    {
        Right.listPath.AddRange(new[] { new Vector3(0, 2), new Vector3(1, 2) });
        GameObject spinner = Place(Right.enemy[4], 0, 5, Right.transform);
        GameObject parts = Place(Right.enemy[5], 3.5f, 6.5f, Right.transform);
        Right.ClearListPath();
        Transform[] part = parts.GetComponentsInChildren<EnemyController>().Select(e => e.transform).ToArray();
        Do("wait 0.15");
        Assert.NotEqual(parts.transform.position.ToString(), part[0].position.ToString());
        Assert.Equal(parts.transform.position.ToString(), part[1].position.ToString());
        Do("wait 0.4");
        Assert.DoesNotContain(part, p => p.position.ToString() == parts.transform.position.ToString());
        Assert.Equal(0f, spinner.transform.rotation.eulerAngles.z);
        Do("wait 3");
        // The spinner starts at z 0. After 3 more it must have turned at least one degree either
        // way, which the range 1..359 allows.
        Assert.InRange(spinner.transform.rotation.eulerAngles.z, 1f, 359f);
    }
}
