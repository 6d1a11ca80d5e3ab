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
public abstract class GameTest
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shooter-tests-" + Guid.NewGuid() + ".txt"));
        GameScene.Register();
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        UnityEngine.Random.InitState(7);
        Input.Release();
        SceneManager.LoadScene(1);
        Engine.Step();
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

    protected static GenEnemy Right { get { return UI.genEnemy_Right; } }

    protected static GenEnemy Left { get { return UI.genEnemy_Left; } }
}
