using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact] // J1
    public void CareerAndFreeGoThroughLoadingToBusSelection()
    {
        StartBusGame("MainMenu");
        Tap("Play");
        Assert.True(Find("ModeSelection").activeSelf);
        Assert.True(Find("buttonclick").GetComponent<AudioSource>().isPlaying);
        Tap("Cross");
        Assert.Null(Find("ModeSelection"));

        Tap("Play");
        Tap("Career");
        Assert.Equal("TaxiSelection", Application.loadedLevelName);
        Assert.Equal(1, Int("Mode"));
        Assert.Equal("TaxiSelection", PlayerPrefs.GetString("NextScene"));

        Application.LoadLevel("MainMenu");
        Frames(2);
        Tap("Play");
        BusGame.Tap("Free");
        Host.Frame();
        Assert.Null(Find("ModeSelection"));
        Assert.True(Find("Loading").activeSelf);
        Frames(3);
        Assert.Equal("TaxiSelection", Application.loadedLevelName);
        Assert.Equal(0, Int("Mode"));
    }

    [Fact] // J1, J4
    public void BusSelectionButtonGoesThroughTheLoadingScene()
    {
        StartBusGame("MainMenu");
        BusGame.Tap("Buses");
        Host.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("TaxiSelection", PlayerPrefs.GetString("NextScene"));
        Host.Frame();
        Assert.Equal("TaxiSelection", Application.loadedLevelName);
    }

    [Fact] // J4
    public void LoadingMatchesSceneNamesAsTheEngineDoesAndLogsAMissingOne()
    {
        StartBusGame("MainMenu");
        PlayerPrefs.SetString("NextScene", "levelselection");
        Application.LoadLevel("Loading");
        Frames(3);
        Assert.Equal("LevelSelection", Application.loadedLevelName);

        PlayerPrefs.SetString("NextScene", "NoSuchScene");
        Application.LoadLevel("Loading");
        Frames(3);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Contains(Host.Errors, e => e.Contains("NoSuchScene"));
    }
}
