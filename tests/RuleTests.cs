/*
 * Checks the rules the other tests rest on: the weapon level cap, the rise in enemy bullet damage
 * with level, and how each level's path is mirrored, shifted and spread per spawner. It also
 * checks that best scores are kept per mode and only when beaten, and that both steering modes
 * keep the ship inside the screen. The Spawns helper records the paths the spawners fill, and
 * Shape builds the expected ones from the level's path data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The rules the jobs rest on: weapon level, damage, path shapes, best scores and steering.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void WeaponLevelIsCappedAtThree()
    {
        StartGame();
        // Four level-ups from the first level stop at the third gun.
        for (int i = 0; i < 4; i++)
        {
            Ship.AddUpLvItem();
        }
        Assert.Equal(new[] { false, false, true }, Ship.LvPlayers.Select(g => g.activeSelf));
    }

    [Fact]
    public void EnemyBulletDamageRisesEveryFifteenLevels()
    {
        StartGame();
        GameObject bullet = Right.enemy[0].GetComponentsInChildren<UbhShotCtrl>(true)[0].bulletPrefab;
        // At level 14 a bullet takes 1; at 15 it takes 3, leaving 7.
        Right.level = 14;
        Place(bullet, 0, -3.5f);
        Engine.Step();
        Assert.Equal(9f, Ship.preHP);
        Right.level = 15;
        Place(bullet, 0, -3.5f);
        Engine.Step();
        Assert.Equal(7f, Ship.preHP);
    }

    /// <summary>The paths that a spawner fills for its first spawns of the given level.</summary>
    static Dictionary<GenEnemy, List<Vector3[]>> Spawns(int level)
    {
        // The scene is reloaded and a game is started for each call, so every level starts clean;
        // the shield keeps the ship alive through 300 steps.
        SceneManager.LoadScene(1);
        Engine.Step();
        StartGame();
        Ship.AddShield();
        Right.level = Left.level = level;
        var seen = new Dictionary<GenEnemy, List<Vector3[]>> { [Left] = new List<Vector3[]>(), [Right] = new List<Vector3[]>() };
        for (int i = 0; i < 300; i++)
        {
            Engine.Step();
            foreach (GenEnemy g in seen.Keys)
            {
                // A copy is recorded only when the path is not empty and differs from the last one
                // kept, so a path held over many frames counts once.
                if (g.listPath.Count > 0 && (seen[g].Count == 0 || !seen[g].Last().SequenceEqual(g.listPath)))
                {
                    seen[g].Add(g.listPath.ToArray());
                }
            }
        }
        return seen;
    }

    static Vector3[] Shape(GenEnemy g, int level, float dx, float dy, float sx = 1, float sy = 1)
    {
        // The level's path is picked through data.path[level], then each point is scaled by (sx,
        // sy) and shifted by (dx, dy).
        return g.path.listPath[g.data.path[level]].Select(p => new Vector3(sx * p.x + dx, sy * p.y + dy, 0)).ToArray();
    }

    [Fact]
    public void TypePathsMirrorShiftAndSpreadTheLevelsPath()
    {
        var s = Spawns(1);
        Assert.Equal(Shape(Right, 1, 0, 0), s[Right][0]);
        s = Spawns(2);
        Assert.Equal(Shape(Right, 2, 0, 0), s[Right][0]);
        Assert.Equal(Shape(Right, 2, 0, -0.2f), s[Right][1]);
        // At level 2 each second spawn is 0.2 lower, and the left spawner mirrors the path in x.
        Assert.Equal(Shape(Left, 2, 0, -0.2f, -1), s[Left][1]);
        s = Spawns(3);
        Assert.Equal(Shape(Left, 3, 0, 0, -1), s[Left][0]);
        s = Spawns(4);
        Assert.Equal(Shape(Right, 4, 0, 0), s[Right][0]);
        // At level 4 the left spawner flips the path in y; at level 5 it flips it in both x and y.
        Assert.Equal(Shape(Left, 4, 0, 0, 1, -1), s[Left][0]);
        s = Spawns(5);
        Assert.Equal(Shape(Left, 5, 0, 0, -1, -1), s[Left][0]);
        s = Spawns(6);
        // At level 6 spawns spread right by (half the 5.625 screen width - first point's x) / the
        // level's count. They are compared as strings, which round the floats.
        float step = (5.625f / 2 - Right.path.listPath[Right.data.path[6]][0].x) / Right.data.count[6];
        Assert.Equal(Shape(Right, 6, step, 0).Select(p => p.ToString()), s[Right][1].Select(p => p.ToString()));
    }

    [Fact]
    public void BestScoreIsKeptOnlyWhenBeatenAndPerMode()
    {
        // The stored 50 beats this run's 40, so the score stays 50 while the panel shows 40.
        PlayerPrefs.SetInt("ScoreClassic", 50);
        StartGame();
        Ship.AddCoin(40);
        Ship.OnHit(10);
        Assert.Contains("text Score: 40", Do("wait 1.1", "show"));
        Assert.Equal(50, PlayerPrefs.GetInt("ScoreClassic"));
        Do("click Home", "click FreeStyle", "wait 3.1");
        Ship.AddCoin(60);
        Ship.OnHit(1);
        Do("wait 1.1");
        Assert.Equal(50, PlayerPrefs.GetInt("ScoreClassic"));
        // FreeStyle keeps its own best score and leaves the Classic one alone.
        Assert.Equal(Ship.coin, PlayerPrefs.GetInt("ScoreFreeStyle"));
    }

    [Fact]
    public void DirectSteeringIsClampedInsideTheScreen()
    {
        StartGame();
        Do("press 540 960", "wait 2");
        // Direct steering stops 0.25 inside each side; at the top it stops at 5 - 2 + 1 = 4, and
        // at the bottom at -5 + 1 = -4.
        Assert.Equal(new Vector3(5.625f / 2 - 0.25f, 10f / 2 - 2 + 1).ToString(), Ship.transform.position.ToString());
        Do("move 0 0", "wait 2");
        Assert.Equal(new Vector3(-5.625f / 2 + 0.25f, -10f / 2 + 1).ToString(), Ship.transform.position.ToString());
    }

    [Fact]
    public void TouchSteeringIsClampedInsideTheScreen()
    {
        PlayerPrefs.SetInt("Move", 1);
        StartGame();
        Do("press 270 480", "wait 0.05", "move 1000 2000", "wait 0.05");
        // Touch steering stops 0.5 inside each side, 1 below the top, and 0.75 above the bottom,
        // at (-2.3125, -4.25).
        Assert.Equal(new Vector3(5.625f / 2 - 0.5f, 10f / 2 - 1).ToString(), Ship.transform.position.ToString());
        Do("move -1000 -2000", "wait 0.05");
        Assert.Equal(new Vector3(-5.625f / 2 + 0.5f, -10f / 2 + 0.75f).ToString(), Ship.transform.position.ToString());
    }

    [Fact]
    public void ATapOnAButtonDoesNotSteerTheShip()
    {
        StartGame();
        // The press that begins with a button click does not steer, even when the pointer moves
        // afterwards; after a release, a fresh press does.
        Do("press 270 200", "click Pause", "click Resume", "move 400 800", "wait 1");
        Assert.Equal(new Vector3(0, -3.5f).ToString(), Ship.transform.position.ToString());
        Do("release", "press 400 800", "wait 1");
        Assert.NotEqual(new Vector3(0, -3.5f).ToString(), Ship.transform.position.ToString());
    }
}
