using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test opens the start's game scene afresh, with empty saved settings, and drives it through the
/// start's typed commands as a player would.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();

    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shooter-tests-" + Guid.NewGuid() + ".txt"));
        GameScene.Register();
    }

    protected GameTest()
    {
        Console.SetError(log);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.Release();
        SceneManager.LoadScene(1);
        Engine.Step();
    }

    /// <summary>A script's exception is only logged, as in Unity; here it fails the test.</summary>
    public void Dispose()
    {
        Assert.DoesNotContain("Exception", log.ToString());
    }

    protected static UIManager UI { get { return UIManager.Instance; } }

    protected static PlaneController Ship { get { return PlaneController.Instance; } }

    protected static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Commands.Run));
    }

    /// <summary>Runs the commands and returns what they printed to the console.</summary>
    protected static string Printed(params string[] commands)
    {
        TextWriter was = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetOut(was);
        }
        return output.ToString();
    }

    protected static void StartGame(string mode = "Classic")
    {
        Do("click " + mode, "wait 3.1");
    }

    /// <summary>Places a copy of a prefab through the game's pool, as its spawners do.</summary>
    protected static GameObject Place(GameObject prefab, float x, float y, Transform parent = null)
    {
        return prefab.Spawn(parent ?? GameObject.FindGameObjectWithTag("ObjectPool").transform, new Vector3(x, y));
    }

    /// <summary>Holds a boss still at (x, y), as if it had entered there.</summary>
    protected static GameObject PlaceBoss(int index, float x, float y)
    {
        Right.listPath.Add(new Vector3(x, y));
        GameObject boss = Place(Right.enemy[index], x, y, Right.transform);
        Right.ClearListPath();
        DG.Tweening.ShortcutExtensions.DOKill(boss.transform);
        boss.transform.position = new Vector3(x, y);
        return boss;
    }

    protected static GenEnemy Right { get { return UI.genEnemy_Right; } }

    protected static GenEnemy Left { get { return UI.genEnemy_Left; } }
}
