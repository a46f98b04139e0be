using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    static mainmenu Menu()
    {
        Scenes.MainMenu();
        Host.Frame();
        return Host.Find<mainmenu>();
    }

    [Fact]
    public void FirstLaunchResetsAndButtonsDoTheirWork()
    {
        // FreeModeLock is set beforehand so the test can show that the first-launch reset deletes
        // it. The fail counter is zeroed so that its rise to 1 is visible.
        PlayerPrefs.SetInt("FreeModeLock", 1);
        GameManager.failCounter = 0;
        mainmenu menu = Menu();
        Assert.Equal(0, PlayerPrefs.GetInt("LevelKey"));
        Assert.True(PlayerPrefs.HasKey("SavedQuest") && PlayerPrefs.HasKey("car2"));
        Assert.False(PlayerPrefs.HasKey("FreeModeLock"));
        Assert.Equal(1, GameManager.failCounter);
        Assert.Contains("plays sound_touch once", log.ToString());

        // Escape is held across a frame to open the exit screen. It is released before noexit
        // closes the screen again.
        Host.Key(KeyCode.Escape, true);
        Host.Frame();
        Assert.True(menu.exitScreen.enabled && menu.exitScreen.gameObject.activeSelf);
        Assert.Contains("interstitial shown (placement 1)", log.ToString());
        Host.Key(KeyCode.Escape, false);
        Host.Press("noexit");
        Assert.False(menu.exitScreen.enabled);

        Host.Press("Rateus");
        Host.Press("more");
        Assert.Contains("[app] open market://details?id=" + Adpack.PACKAGE_NAME, log.ToString());
        Assert.Contains("[app] open " + Adpack.MORE_APPS_URL, log.ToString());
        Host.Press("startGame");
        // The scene from startGame is compared ignoring case, while the scene from PlayLevel must
        // match exactly.
        Assert.Equal("crazylevelscene", Host.sceneToLoad.ToLower());
        Host.Press("PlayLevel");
        Assert.Contains("interstitial shown (placement 0)", log.ToString());
        Assert.Equal("CrazyLevelScene", Host.sceneToLoad);
        Host.Press("Exit");
        Assert.True(Host.quitting);
    }

    [Fact]
    public void LaterLaunchKeepsProgress()
    {
        Menu();
        PlayerPrefs.SetInt("LevelKey", 5);
        // Relaunching between the two menu loads makes the second load a later launch, so the
        // saved level 5 survives until Reset clears it.
        Host.Launch();
        Menu();
        Assert.Equal(5, PlayerPrefs.GetInt("LevelKey"));
        Host.Press("Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("LevelKey"));
    }

    [Fact]
    public void RewardedVideoSavesTheNextLevelOnlyWhenOneIsLoaded()
    {
        GameManager gm = Level(4);
        Host.Press("watchVideo");
        Assert.Contains("rewarded video played", log.ToString());
        Assert.Equal(4, PlayerPrefs.GetInt("LevelKey"));
        Assert.Equal("Loading", Host.sceneToLoad);

        // The scene request is cleared so the second press shows its own target, CrazyLevelScene,
        // while the saved level stays at 4.
        Host.sceneToLoad = null;
        Host.Press("watchVideo");
        Assert.Equal("CrazyLevelScene", Host.sceneToLoad);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelKey"));
    }
}
