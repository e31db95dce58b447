/*
 * Walks the menu scenes through the test host: the main menu panels and mode choice, the loading
 * scene that opens the scene named in NextScene, bus selection with XP purchases, and level
 * selection. Each test starts a scene with StartBusGame, then taps buttons by name. Scene changes
 * are read from Application.loadedLevelName, stored choices from PlayerPrefs, and ad requests in
 * order from ConsoliAds.Asked.
 */
using UnityEngine.UI;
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
        // Closing is checked as Find returning null for the panel.
        Assert.Null(Find("ModeSelection"));

        Tap("Play");
        Tap("Career");
        // Career reaches bus selection without waiting frames, and NextScene still records the
        // target.
        Assert.Equal("TaxiSelection", Application.loadedLevelName);
        Assert.Equal(1, Int("Mode"));
        Assert.Equal("TaxiSelection", PlayerPrefs.GetString("NextScene"));

        Application.LoadLevel("MainMenu");
        Frames(2);
        Tap("Play");
        BusGame.Tap("Free");
        // Free first shows the loading panel; the scene changes a few frames later and Mode
        // becomes 0.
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
        // The Buses button passes through the Loading scene for one frame before bus selection
        // opens.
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
        // The lowercase name still opens LevelSelection, so the match ignores case.
        PlayerPrefs.SetString("NextScene", "levelselection");
        Application.LoadLevel("Loading");
        Frames(3);
        Assert.Equal("LevelSelection", Application.loadedLevelName);

        // An unknown name leaves the loading scene in place and logs an error naming it.
        PlayerPrefs.SetString("NextScene", "NoSuchScene");
        Application.LoadLevel("Loading");
        Frames(3);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Contains(Host.Errors, e => e.Contains("NoSuchScene"));
    }
}

public class MenuPanelTests : GameTest
{
    [Fact] // J2
    public void PanelsOpenAndCloseAndTheBackKeyAsksForTheExitAdOnceASecond()
    {
        StartBusGame("MainMenu");
        // At start only the banner is asked for.
        Assert.Equal(new[] { "banner" }, ConsoliAds.Asked);
        foreach (var (open, panel, close) in new[] { ("Settings", "SettingDialog", "CloseSettings"), ("About", "AboutUsDialog", "CloseAbout"), ("Rate", "RateDialog", "FeedBack") })
        {
            Tap(open);
            Assert.True(Find(panel).activeSelf);
            Tap(close);
            Assert.Null(Find(panel));
        }
        Assert.True(Find("Play").activeSelf && Find("Settings").activeSelf && Find("About").activeSelf);
        Tap("More");
        Assert.StartsWith("https://play.google.com/store/apps/developer", Host.OpenedUrl);

        // With Escape held, 0.9 s brings one exit screen and one exit ad; by 1.1 s two more
        // requests make five, so the ask repeats once a second.
        Host.PressKey(KeyCode.Escape, hold: true);
        Host.Run(0.9f);
        Assert.Equal(new[] { "banner", "screen Exit Game", "exit ad" }, ConsoliAds.Asked);
        Host.Run(0.2f);
        Assert.Equal(5, ConsoliAds.Asked.Count);
    }

    [Fact] // J3
    public void RemoveAdsStaysUnlessThePurchaseIsPaid()
    {
        StartBusGame("MainMenu");
        Tap("RemoveAds");
        Assert.True(Find("RemoveAds").activeSelf);
        Assert.DoesNotContain("ads removed", ConsoliAds.Asked);

        // Only when the purchase answers paid does the button go and the ads-removed request get
        // made.
        GSSInAppPurchases.answerPaidInTest = true;
        Tap("RemoveAds");
        Assert.Null(Find("RemoveAds"));
        Assert.Contains("ads removed", ConsoliAds.Asked);
    }

    [Fact] // J8
    public void RatePanelButtons()
    {
        StartBusGame("MainMenu");
        // Each rate button closes the dialog; afterwards the last opened link is the store page
        // and NeverRateUs is 1.
        foreach (string button in new[] { "RateNow", "NotNow", "Never" })
        {
            Tap("Rate");
            Tap(button);
            Assert.Null(Find("RateDialog"));
        }
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.offroad.bus.game", Host.OpenedUrl);
        Assert.Equal(1, Int("NeverRateUs"));
    }
}

public class BusSelectionTests : GameTest
{
    static Text Label(string name) => Find(name).GetComponent<Text>();

    [Fact] // J5
    public void ArrowsLocksBuyingAndSelecting()
    {
        PlayerPrefs.SetInt("Mode", 1);
        PlayerPrefs.SetInt("XP", 3000);
        StartBusGame("TaxiSelection");
        Assert.True(Find("Bus1").activeSelf);
        Assert.DoesNotContain("Left", BusGame.Buttons);

        Tap("Right");
        Assert.Null(Find("Bus1"));
        Assert.True(Find("Locked").activeSelf);
        Assert.Null(Find("Select"));
        // With 3000 XP, the 2500 unlock leaves 500, unlocks bus 2 and selects it.
        Assert.Equal("Use $ 2,500 to unlock this Bus", Label("Cost").text);
        Tap("Buy");
        Assert.Equal(500, Int("XP"));
        Assert.Equal((1, 2), (Int("Bus2"), Int("Selected Bus")));
        Assert.True(Find("Select").activeSelf);

        Tap("Right");
        // 500 XP cannot pay for bus 3, so nothing changes and bus 2 stays selected.
        Tap("Buy");
        Assert.Equal((500, 0, 2), (Int("XP"), Int("Bus3"), Int("Selected Bus")));
        Tap("Right");
        Assert.DoesNotContain("Right", BusGame.Buttons);
        Tap("Left");
        Tap("Left");
        Tap("Select");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact] // J5
    public void FreeDriveSelectGoesToTheLevelAndBackToTheMenu()
    {
        // With no Mode stored, Select goes straight to Gameplay.
        PlayerPrefs.SetInt("Selected Bus", 2);
        PlayerPrefs.SetInt("Bus2", 1);
        StartBusGame("TaxiSelection");
        Assert.True(Find("Bus2").activeSelf);
        Tap("Select");
        Assert.Equal("Gameplay", Application.loadedLevelName);
        StartBusGame("TaxiSelection");
        Tap("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact] // J6
    public void AWatchedVideoPaysXpAndAnUnpaidUnlockAllUnlocksNothing()
    {
        StartBusGame("TaxiSelection");
        Tap("Video");
        // One watched video pays 300 XP, shown with a leading space.
        Assert.Equal(300, Int("XP"));
        Assert.Equal(" 300", Label("XP").text);
        Tap("UnlockAll");
        Assert.Equal((0, 0, 0), (Int("Bus2"), Int("Bus3"), Int("Bus4")));
    }

    [Fact] // J7
    public void UnlockedLevelsOpenTheirLevel()
    {
        PlayerPrefs.SetInt("TotalLevelsUnlocked", 3);
        StartBusGame("LevelSelection");
        // Three unlocked levels give three level buttons plus Back.
        Assert.Equal(new[] { "Level 1", "Level 2", "Level 3", "Back" }, BusGame.Buttons);
        BusGame.Tap("Level 2");
        Assert.Equal((2, "Gameplay"), (Int("CurrentLevel"), PlayerPrefs.GetString("NextScene")));
        Frames(3);
        Assert.Equal("Gameplay", Application.loadedLevelName);
        StartBusGame("LevelSelection");
        Tap("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
