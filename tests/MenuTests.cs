/*
 * Checks the screens around play: the loading bar, the main menu, the intro before Classic, the
 * level banner, pause, home, sound and volume, the rate button and the scrolling background. The
 * base class starts each test on scene 1 with empty saved settings. So tests that need stored
 * values write them and then load the scene again. Screens are read as text through the show
 * command, and console output is caught with Printed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 1, 2, 3, 13, 18, 19, 20 and 22: loading, the menus, the intro, pause and settings.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void LoadingFillsItsBarThenOpensTheMainMenu()
    {
        // Scene 0 is the loading screen; it is stepped up to 30 frames, and every frame's screen
        // is gathered until the main menu appears.
        SceneManager.LoadScene(0);
        string seen = "";
        for (int i = 0; i < 30 && !seen.Contains("MainPanel"); i++)
        {
            Engine.Step();
            seen += Commands.Show();
        }
        Assert.Contains("bar LoadingBar: 1.00", seen);
        Assert.Contains("panels: MainPanel\nbuttons: Classic FreeStyle HighScore Setting Rate Sound", seen);
    }

    [Fact]
    public void FirstRunTurnsTheSoundOn()
    {
        // With nothing saved, the first frame stores full volume and applies it.
        Engine.Step();
        Assert.Equal(1f, PlayerPrefs.GetFloat("Audio"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Contains("icon Sound: on", Do("show"));
        Assert.Contains("slider Volume: 1.00", Do("click Setting", "show"));
    }

    [Fact]
    public void StoredSettingsAndScoresShowOnTheMenus()
    {
        // With IsSetAudio set, the stored 0.4 is used instead of the first-run value of 1.
        PlayerPrefs.SetInt("IsSetAudio", 1);
        PlayerPrefs.SetFloat("Audio", 0.4f);
        PlayerPrefs.SetInt("Move", 1);
        PlayerPrefs.SetInt("ScoreClassic", 42);
        PlayerPrefs.SetInt("ScoreFreeStyle", 7);
        // The scene is loaded again so the stored values are read on start.
        SceneManager.LoadScene(1);
        Engine.Step();
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.True(UI.touchMoveOptionPanel.activeSelf);
        Assert.False(UI.directMoveOptionPanel.activeSelf);
        Assert.Contains("slider Volume: 0.40", Do("click Setting", "show"));
        Assert.Contains("text ScoreClassic: 42\ntext ScoreFreeStyle: 7", Do("click Back", "click HighScore", "show"));
    }

    [Fact]
    public void ClassicStartsAfterTheIntroWithTheLevelBanner()
    {
        // Clicking Classic prints one analytics line naming the mode.
        Assert.Equal("analytics: Classic\n", Printed("click Classic"));
        // The background scrolls at 1 during the intro and slows to 0.2 once play begins, 3.1
        // seconds in.
        Assert.Equal(1f, UI.scrollBg.speed);
        Do("wait 2");
        Assert.DoesNotContain("PlayPanel", Do("show"));
        Do("wait 1.1");
        Assert.Equal(0.2f, UI.scrollBg.speed);
        Assert.Contains("panels: PlayPanel\nbuttons: Pause\ntext Score: 0", Do("show"));
        Assert.Contains("bar HealthBar: 1.00", Do("show"));
        Do("wait 1.2");
        // About 4.3 seconds after the click the level banner is up, and two seconds later it is
        // gone.
        Assert.Contains("text Level: 01\ntext LevelBanner: Level 1", Do("show"));
        Do("wait 2");
        Assert.DoesNotContain("LevelBanner", Do("show"));
        // The menu is back in place for the next time it shows.
        Assert.Equal(Vector3.zero.x, UI.trnBtnClassic.localPosition.x);
    }

    [Fact]
    public void PauseFreezesThePlayUntilResumed()
    {
        StartGame();
        Do("wait 3");
        Assert.Contains("panels: PausePanel", Do("click Pause", "show"));
        Assert.Equal(0f, Time.timeScale);
        // The screen, an enemy and the background are captured while paused; two seconds later
        // none of them may have changed.
        string frozen = Do("show");
        Transform enemy = GameObject.FindGameObjectWithTag("Enemy").transform, bg = UI.scrollBg.transform;
        Vector3 at = enemy.position, bgAt = bg.position;
        Do("wait 2");
        Assert.Equal(frozen, Do("show"));
        Assert.Equal(at, enemy.position);
        Assert.Equal(bgAt, bg.position);
        Assert.Contains("panels: PlayPanel", Do("click Resume", "show"));
        Do("wait 0.1");
        Assert.NotEqual(bgAt, bg.position);
    }

    [Fact]
    public void HomeFromPauseClearsThePlayAndShowsTheMainMenu()
    {
        StartGame();
        Do("wait 3", "click Pause");
        string home = Do("click Home", "show");
        Assert.StartsWith("panels: MainPanel", home);
        // Going home leaves no enemies, bosses, bullets or items, hides the right spawner and sets
        // game time back to 1.
        Assert.Contains("enemies: 0, bosses: 0, bullets: 0, items: 0", home);
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("ship:", home);
        Assert.False(Right.gameObject.activeSelf);
    }

    [Fact]
    public void SoundButtonTogglesIconsSliderAndVolume()
    {
        Engine.Step();
        // Sound off from the main menu mutes both icons and the slider.
        Do("click Sound");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("off off", UI.sound.sprite.name + " " + UI.sound1.sprite.name);
        Assert.Contains("slider Volume: 0.00", Do("click Setting", "show"));
        // Moving the slider off zero sets the volume and turns the icon back on.
        Do("slider 0.3");
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal("on", UI.sound.sprite.name);
        Do("click Back", "click Sound");
        // Sound toggles off from 0.3, and on again it stores 1, not the slider's last value.
        Assert.Equal(0f, PlayerPrefs.GetFloat("Audio"));
        Do("click Sound");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Audio"));
        // After a reload the stored volume shows the icon on.
        SceneManager.LoadScene(1);
        Engine.Step();
        Assert.Contains("icon Sound: on", Do("show"));
    }

    [Fact]
    public void RateOpensTheConfiguredAddress()
    {
        // The Rate button prints an open command with the configured address to the console.
        Assert.Equal("open https://example.com/rate\n", Printed("click Rate"));
    }

    [Fact]
    public void BackgroundScrollsAtTheSpeedSet()
    {
        StartGame();
        Transform bg = UI.scrollBg.transform;
        float y = bg.position.y;
        Do("wait 1");
        // The background moves down 0.2 units a second, and after 60 seconds it is still between
        // -10 and 0, so it wraps.
        Assert.Equal(y - 0.2f, bg.position.y, 3);
        Do("wait 60");
        Assert.InRange(bg.position.y, -10f, 0f);
    }
}
