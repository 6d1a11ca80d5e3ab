/*
 * Drives the game from the console. Main registers the scenes, loads scene 0, then passes each
 * input line to Commands.Run and prints what it returns. Run dispatches on the first word together
 * with the word count. UI commands look only at components Visible finds under GameScene.Canvas,
 * so they always act on the canvas of the last built scene. Show turns that UI and the tagged
 * objects in play into text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part. It registers the scenes, opens the loading scene and then takes one
/// typed command a line, standing in for a player's hand and eyes, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        string line;
        // ReadLine gives null when input ends, which ends the loop and the program.
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Commands.Run(line));
        }
    }
}

public static class Commands
{
    public const string Help = "commands: click NAME | press X Y | move X Y | release | slider VALUE | wait SECONDS | show\n";

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Repeated spaces collapse, so "  click   Back " becomes the two words click and Back.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return string.Empty;
        }
        // The key joins verb and word count, so "wait 2" gives "wait/2". A bare "wait", any extra
        // word or an unknown verb falls through to Help.
        switch (w[0] + "/" + w.Length)
        {
            case "click/2":
                // GetComponentsInChildren skips inactive objects, so names repeated across panels
                // (Back, Home, Restart, Sound) match the one on a shown panel. When two match, the
                // first in hierarchy order is taken.
                Button button = Visible<Button>().FirstOrDefault(b => b.name == w[1]);
                // A missing button, and Click returning false, both give the same message.
                return button != null && button.Click() ? string.Empty : "no button " + w[1] + " shows\n";
            case "press/3":
                // Number throws FormatException on text that is not a number, and Run does not
                // catch it.
                Input.Press(Number(w[1]), Number(w[2]));
                return string.Empty;
            case "move/3":
                Input.Move(Number(w[1]), Number(w[2]));
                return string.Empty;
            case "release/1":
                Input.Release();
                return string.Empty;
            case "slider/2":
                Slider slider = Visible<Slider>().FirstOrDefault();
                if (slider == null)
                {
                    return "no slider shows\n";
                }
                slider.value = Number(w[1]);
                return string.Empty;
            case "wait/2":
                // The number is handed to Engine.Run as seconds.
                Engine.Run(Number(w[1]));
                return string.Empty;
            case "show/1":
                return Show();
        }
        return Help;
    }

    /// <summary>What the screen shows: panels, texts, bars, icons, the ship and what is in play.</summary>
    public static string Show()
    {
        var s = new StringBuilder();
        // Only direct children of Canvas are checked, by activeSelf, so a panel nested deeper is
        // never listed.
        s.Append("panels: " + string.Join(" ", GameScene.Canvas.Cast<Transform>().Where(t => t.name.EndsWith("Panel") && t.gameObject.activeSelf).Select(t => t.name)) + "\n");
        s.Append("buttons: " + string.Join(" ", Visible<Button>().Select(b => b.name)) + "\n");
        foreach (Text text in Visible<Text>())
        {
            s.Append("text " + text.name + ": " + text.text + "\n");
        }
        foreach (Image image in Visible<Image>())
        {
            // Fill is shown to two places, so 0.5 prints as 0.50. An image with no sprite prints
            // none.
            s.Append(image.type == Image.Type.Filled
                ? "bar " + image.name + ": " + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture) + "\n"
                : "icon " + image.name + ": " + (image.sprite != null ? image.sprite.name : "none") + "\n");
        }
        foreach (Slider slider in Visible<Slider>())
        {
            s.Append("slider " + slider.name + ": " + slider.value.ToString("F2", CultureInfo.InvariantCulture) + "\n");
        }
        PlaneController ship = PlaneController.Instance;
        if (ship != null && ship.gameObject.activeInHierarchy)
        {
            s.Append("ship: " + ship.transform.position + "\n");
        }
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // Plain enemies exclude boss parts. Bosses are the distinct BossControllers above
        // Enemy-tagged objects, so Boss1 with its hull counts as one boss and no enemies.
        // FindGameObjectsWithTag finds only active objects, so the templates under Prefabs are not
        // counted.
        s.Append("enemies: " + enemies.Count(e => e.GetComponentInParent<BossController>() == null)
            + ", bosses: " + enemies.Select(e => e.GetComponentInParent<BossController>()).Where(b => b != null).Distinct().Count()
            + ", bullets: " + (GameObject.FindGameObjectsWithTag("PlayerBullet").Length + GameObject.FindGameObjectsWithTag("EnemyBullet").Length)
            + ", items: " + GameObject.FindGameObjectsWithTag("Item").Length + "\n");
        return s.ToString();
    }

    /// <summary>UI parts that show: active, and on the screen (the boss bar is parked far off).</summary>
    public static IEnumerable<T> Visible<T>() where T : Component
    {
        // With no main camera, as in the loading scene before BuildGame, every active component
        // counts as shown.
        Camera cam = Camera.main;
        return GameScene.Canvas.GetComponentsInChildren<T>().Where(c =>
        {
            if (cam == null)
            {
                return true;
            }
            Vector3 p = cam.WorldToScreenPoint(c.transform.position);
            // With the 540 by 960 window, a point shows when its screen x is within 0 to 540 and
            // its y within 0 to 960, edges included.
            return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
        });
    }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
