/*
 * Tests that build the menu or game scene through SceneBuilder and EngineLoop, then drive the
 * UtilsBall singleton and read back PlayerPrefs, label text, button colours and AudioSource mute
 * flags. Each test starts with EngineLoop.Reset or Play.NewGame before it calls
 * UtilsBall.Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests
{
    private static bool Muted(string tag)
    {
        return Play.Find<AudioSource>(tag).mute;
    }

    /// <summary>
    /// Returns false on the first wall whose AudioSource is audible; with no object tagged "wall"
    /// it returns true.
    /// </summary>
    private static bool WallsMuted()
    {
        foreach (GameObject wall in GameObject.FindGameObjectsWithTag("wall"))
            if (!wall.GetComponent<AudioSource>().mute)
                return false;
        return true;
    }

    // The stored setting, the On/Off label and the button's colour of a menu option
    private static void AssertOption(string option, string setting, bool on)
    {
        // GetInt defaults to 1 here, so a setting that was never stored counts as on.
        Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt(setting, 1));
        Assert.Equal(Lang.Get(on ? "textOn" : "textOff"), Play.Find<TextMesh>(option + "Text").text);
        Assert.Equal(on ? Color.cyan : Color.red, Play.Find<Renderer>(option).material.color);
    }

    [Fact]
    public void MenuOptionsToggleTheStoredSettingLabelColourAndMutes()
    {
        EngineLoop.Reset();
        SceneBuilder.BuildMenu();
        UtilsBall.Instance.initSonSceneMenu();

        // From the default on state, the first toggle turns music off. Only the MainCamera source
        // is muted, and effect sources such as menuMainPlay stay audible.
        UtilsBall.Instance.changeEtatMusic();
        AssertOption("menuOptionsMusic", "MusicActive", false);
        Assert.True(Muted("MainCamera"));
        Assert.False(Muted("menuMainPlay"));

        UtilsBall.Instance.changeEtatMusic();
        AssertOption("menuOptionsMusic", "MusicActive", true);
        Assert.False(Muted("MainCamera"));

        // The effects toggle mutes button and flag sources such as menuMainPlay and langFr, but
        // leaves the MainCamera music alone.
        UtilsBall.Instance.changeEtatEffect();
        AssertOption("menuOptionsEffect", "EffectActive", false);
        Assert.True(Muted("menuMainPlay"));
        Assert.True(Muted("langFr"));
        Assert.False(Muted("MainCamera"));

        UtilsBall.Instance.changeEtatEffect();
        AssertOption("menuOptionsEffect", "EffectActive", true);
        Assert.False(Muted("menuMainPlay"));
        Assert.False(Muted("langFr"));
    }

    [Fact]
    public void GameSceneStartSetsLabelsSoundAndShrinksButtonsOnA4To3Screen()
    {
        EngineLoop.Reset();
        // Music is stored as off before the scene is built, so the game scene reads it when it
        // starts.
        PlayerPrefs.SetInt("MusicActive", 0);
        // 1024 by 768 is a 4:3 screen, about 1.33 wide per unit of height. On this screen the
        // button table's x scale is expected to drop to 0.9.
        EngineLoop.SetScreen(1024, 768);
        SceneBuilder.BuildGame();
        EngineLoop.Step();

        Assert.Equal(Lang.Get("secondMenuTitre"), Play.Find<Text>("secondMenuTitre").text);
        Assert.Equal(Lang.Get("secondMenuNiveau"), Play.Find<Text>("SecondMenuNiveau").text);
        Assert.Equal(Lang.Get("secondMenuYourbestScore"), Play.Find<Text>("secondMenuYourbestScore").text);
        Assert.Equal(Lang.Get("SecondMenuSuccesText"), Play.Find<Text>("SecondMenuSuccesText").text);
        Assert.True(Muted("music"));
        Assert.True(WallsMuted());
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(new Vector3(0.9f, 1, 1), Play.Find<Transform>("tableauButtons").localScale);

        // 16:9 keeps the buttons as they are, and music on is heard
        EngineLoop.Reset();
        // MusicActive is not stored again before this build, so the unmuted music check depends on
        // Reset having cleared the 0 stored above.
        SceneBuilder.BuildGame();
        EngineLoop.Step();
        Assert.False(Muted("music"));
        Assert.Equal(Vector3.one, Play.Find<Transform>("tableauButtons").localScale);
    }

    [Fact]
    public void WallsAreHeardOnlyWhilePlayingWithEffectsOn()
    {
        Play.NewGame();
        EngineLoop.Step();

        // Walls are expected to be heard only while play is on. Turning play off mutes them again.
        UtilsBall.Instance.setPlay(true);
        Assert.False(WallsMuted());
        UtilsBall.Instance.setPlay(false);
        Assert.True(WallsMuted());

        // With effects stored as off, turning play on no longer unmutes the walls.
        PlayerPrefs.SetInt("EffectActive", 0);
        UtilsBall.Instance.setPlay(true);
        Assert.True(WallsMuted());

        UtilsBall.Instance.initSonOffForPubSceneGame();
        Assert.True(Muted("music"));
    }
}
