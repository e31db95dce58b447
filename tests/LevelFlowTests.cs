/*
 * Plays whole levels of the bus game through the screens its start program builds, tapping named
 * buttons and stepping frames, and checks the dialogs, controls, buses and saved values each step
 * leaves. Career and Open are the two ways in: Career writes Mode, CurrentLevel and Selected Bus
 * to PlayerPrefs and then loads Gameplay, while Open adds extra scenes and loads one by build
 * index. Both return the level's GameplayScript through Level. Most tests end by checking that no
 * errors were logged.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : GameTest
{
    /// <summary>
    /// The script is looked up on every use, so after a restart or reload it returns the new
    /// level's script and not one a test kept.
    /// </summary>
    static GameplayScript Level => Object.FindObjectOfType<GameplayScript>();
    /// <summary>
    /// This is the camera rig on the object named Main Camera; tests read its target, following
    /// flag and view.
    /// </summary>
    static EVP.VehicleCameraController Rig => Find("Main Camera").GetComponent<EVP.VehicleCameraController>();

    /// <summary>
    /// Mode 1 is the career path, and bus counts from 1, so bus 2 is buses[1].
    /// </summary>
    static GameplayScript Career(int level, int bus = 1)
    {
        PlayerPrefs.SetInt("Mode", 1);
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("Selected Bus", bus);
        StartBusGame("Gameplay");
        return Level;
    }

    // The start program's scenes, then its level scene again as "Gameplay1" with a checkpoint,
    // and at build indices 6 to 10 (the excavator scenes).
    static GameplayScript Open(int scene)
    {
        // The start program's scenes are added first so the extra ones come after them in build
        // order, which puts Gameplay1 at the index Open(5) loads.
        BusGame.AddScenes();
        Host.AddScene("Gameplay1", () =>
        {
            BusGame.Gameplay();
            // A restart with CheckPointStatus 1 is expected to put the bus at this checkpoint, (5,
            // 0, 7), turned 90 degrees.
            var c = new GameObject("CheckPoint").AddComponent<CheckPointScript>().transform;
            (c.position, c.rotation) = (new Vector3(5, 0, 7), Quaternion.Euler(0, 90, 0));
        });
        for (int i = 6; i <= 10; i++) Host.AddScene("Gameplay" + i, BusGame.Gameplay);
        Application.LoadLevel(scene);
        Frames(2);
        return Level;
    }

    [Fact] // J9
    public void CareerStartsTheLevelAtItsSpawnAndFreeDriveAtARandomStart()
    {
        // On level 3 with bus 2, the third level object is active, the bus starts at (2000, 0, 0),
        // and the objective dialog shows before any driving controls.
        GameplayScript level = Career(3, 2);
        Assert.True(Find("ObjectiveDialog").activeSelf);
        Assert.Null(Find("DrivingControls"));
        Assert.True(level.levels[2].activeSelf);
        Assert.False(level.levels[0].activeSelf);
        Assert.Equal(new Vector3(2000, 0, 0), level.buses[1].transform.position);
        Assert.Same(level.buses[1].transform, Rig.target);

        // Mode 0 is free drive: there is no objective dialog, and bus 3 starts on one of the
        // random long-drive positions, with the rig and VehicleManager both set to it.
        PlayerPrefs.SetInt("Mode", 0);
        PlayerPrefs.SetInt("Selected Bus", 3);
        Application.LoadLevel("Gameplay");
        Frames(2);
        level = Level;
        Assert.True(level.FreeMode.activeSelf);
        Assert.True(Find("FreeDriveDialog").activeSelf);
        Assert.Null(Find("ObjectiveDialog"));
        Assert.True(level.buses[2].activeSelf);
        Assert.Contains(level.LongDriveRandomPositions, t => t.position == level.buses[2].transform.position);
        Assert.Same(level.buses[2].transform, Rig.target);
        Assert.Same(level.buses[2].GetComponent<Rigidbody>(), Find("MAIN").GetComponent<VehicleManager>().vehicle);
        Tap("OK");
        Tap("Controls");
        Assert.True(Find("SteeringWheel").activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact] // J9, J10
    public void ExcavatorScenesSetTheirLevelAndOkShowsItsControlSet()
    {
        PlayerPrefs.SetInt("Mode", 1);
        Open(6);
        // Scene 6 saves ExcavatorLevel as the string 2, and its OK shows excavator controls with
        // no pedals or driving controls; scene 10 saves 1 and shows crane controls.
        Assert.Equal("2", PlayerPrefs.GetString("ExcavatorLevel"));
        Tap("OK");
        Assert.True(Find("ExcavatorControls").activeSelf);
        Assert.Null(Find("Pedals"));
        Assert.Null(Find("DrivingControls"));

        Application.LoadLevel(10);
        Frames(2);
        Assert.Equal("1", PlayerPrefs.GetString("ExcavatorLevel"));
        Tap("OK");
        Assert.True(Find("CraneControls").activeSelf);
        Assert.Null(Find("ExcavatorControls"));
    }

    [Fact] // J10
    public void OkStartsTheCountdownAndTimeUpFailsTheLevel()
    {
        GameplayScript level = Career(1);
        // following is cleared first so the OK tap can be seen to set it again.
        Rig.following = false;
        Tap("OK");
        Assert.Null(Find("ObjectiveDialog"));
        Assert.True(Find("DrivingControls").activeSelf);
        Assert.True(Find("TimeBar").activeSelf);
        Assert.True(Rig.following);
        // After one 50-second step the clock reads 1 : 09; 71 one-second steps then run it out,
        // which shows the fail dialog with the timeUp sprite, swaps the music and asks for ad 2.
        Host.Frame(50);
        Assert.Equal("1 : 09", level.TimeText.text);

        for (int i = 0; i < 71; i++) Host.Frame(1);
        Assert.True(Find("LevelFailDialog").activeSelf);
        Assert.Same(level.timeUp, Find("FailImage").GetComponent<Image>().sprite);
        Assert.True(Find("LevelFailSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("GPSound").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("ad 2", ConsoliAds.Asked);
        Assert.Null(Find("DrivingControls"));
        Assert.False(Rig.following);
        Assert.False(level.IsGameStarted);
        Assert.Empty(Host.Errors);
    }

    [Fact] // J11
    public void PauseResumeRestartAndHome()
    {
        GameplayScript level = Career(2);
        Tap("OK");
        Tap("Pause");
        // Pause stops time, turns off the camera's listener and asks for ad 3; Resume undoes all
        // three and turns following back on.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PauseDialog").activeSelf);
        Assert.False(level.MainCamera.GetComponent<AudioListener>().enabled);
        Assert.Contains("ad 3", ConsoliAds.Asked);

        Rig.following = false;
        Tap("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PauseDialog"));
        Assert.True(level.MainCamera.GetComponent<AudioListener>().enabled);
        Assert.True(Rig.following);

        Tap("Pause");
        // Restart from pause sets time back to 1 and builds a new level, whose objective dialog
        // shows again.
        Tap("Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(level, Level);
        Assert.True(Find("ObjectiveDialog").activeSelf);

        PlayerPrefs.SetInt("CheckPointStatus", 1);
        Tap("OK");
        Tap("Pause");
        // Home loads MainMenu, clears CheckPointStatus, restores time and asks for ad 1.
        Tap("Home");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(0, Int("CheckPointStatus"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("ad 1", ConsoliAds.Asked);
        Assert.Empty(Host.Errors);
    }

    [Fact] // J12, J11
    public void ParkingCompletesTheLevelUnlockingTheNextOnlyFromTheHighest()
    {
        PlayerPrefs.SetInt("XP", 100);
        Career(1);
        int xp = 100;
        // Each row is the current level and the highest unlocked level before and after parking.
        // Level 3 with 3 unlocked raises it to 4, while level 10 with 10 and level 2 with 4 leave
        // it unchanged; every park adds 500 XP.
        foreach (var (current, before, after) in new[] { (3, 3, 4), (10, 10, 10), (2, 4, 4) })
        {
            PlayerPrefs.SetInt("TotalLevelsUnlocked", before);
            PlayerPrefs.SetInt("CurrentLevel", current);
            Application.LoadLevel("Gameplay");
            Frames(2);
            Tap("OK");
            Assert.True(BusGame.Park());
            // The parking result takes a few seconds to show.
            Host.Run(4);
            Assert.Equal(xp += 500, Int("XP"));
            Assert.Equal(after, Int("TotalLevelsUnlocked"));
        }
        Assert.True(Find("LevelCompleteDialog").activeSelf);
        Assert.True(Find("LevelCompleteSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("GPSound").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("ad 2", ConsoliAds.Asked);

        PlayerPrefs.SetInt("CheckPointStatus", 1);
        // Next follows the last row, level 2, so it moves to level 3, activates levels[2] and
        // clears CheckPointStatus.
        Tap("Next");
        Assert.Equal(3, Int("CurrentLevel"));
        Assert.Equal(0, Int("CheckPointStatus"));
        Assert.True(Level.levels[2].activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact] // J13
    public void LevelButtons()
    {
        GameplayScript level = Career(1);
        Tap("OK");
        Tap("Headlight");
        Assert.True(level.headLight.activeSelf);
        Assert.Same(level.headLightOn, level.headLightButton.sprite);
        Tap("Headlight");
        Assert.False(level.headLight.activeSelf);
        Assert.Same(level.headLightOff, level.headLightButton.sprite);

        Tap("Camera");
        // The Camera button sets the rig's view to 1; with the inner camera enabled instead, the
        // next tap switches back to the main camera.
        Assert.Equal(1, Rig.view);
        level.MainCamera.GetComponent<Camera>().enabled = false;
        level.TruckInnerCamera.GetComponent<Camera>().enabled = true;
        Tap("Camera");
        Assert.True(level.MainCamera.GetComponent<Camera>().enabled);
        Assert.False(level.TruckInnerCamera.GetComponent<Camera>().enabled);

        // The Controls button alternates between arrows (control1, saved as 1) and the steering
        // wheel (control2, saved as 2).
        Image controlsButton = Find("Controls").GetComponent<Image>();
        Assert.Same(level.control1, controlsButton.sprite);
        Tap("Controls");
        Assert.Null(Find("Arrows"));
        Assert.True(Find("SteeringWheel").activeSelf);
        Assert.Same(level.control2, controlsButton.sprite);
        Assert.Equal(2, Int("SelectedControls"));
        Tap("Controls");
        Assert.True(Find("Arrows").activeSelf);
        Assert.Null(Find("SteeringWheel"));
        Assert.Same(level.control1, controlsButton.sprite);
        Assert.Equal(1, Int("SelectedControls"));

        level.ShowControls3();
        // Four Buttons under the third control set feed setButtonArr, and the up and down hide
        // calls then hide the third and fourth, B2 and B3.
        for (int i = 0; i < 4; i++) new GameObject("B" + i).AddComponent<Button>().transform.parent = level.controls[2].transform;
        level.setButtonArr();
        level.HideUpButton();
        level.HideDownButton();
        Assert.Null(Find("B2"));
        Assert.Null(Find("B3"));
        level.ShowUpButton();
        level.ShowDownButton();
        Assert.True(Find("B2").activeSelf && Find("B3").activeSelf);

        // ShowEvadeUI hides the time bar and the pause button and marks the game as not started.
        level.ShowEvadeUI();
        Assert.True(level.EvadeUI.activeSelf);
        Assert.Null(Find("TimeBar"));
        Assert.Null(Find("Pause"));
        Assert.False(level.IsGameStarted);
        level.HideEvadeUI();
        Assert.False(level.EvadeUI.activeSelf);
        level.ShowControls();
        level.HideTimeBar();
        Assert.Null(Find("TimeBar"));
        int shown = GameConstants.AdShowTime;
        // ShowAds adds one to GameConstants.AdShowTime.
        level.ShowAds();
        Assert.Equal(shown + 1, GameConstants.AdShowTime);
        Assert.Empty(Host.Errors);
    }

    [Fact] // J13
    public void LevelsShowTheSavedControlSet()
    {
        // A saved SelectedControls of 2 picks the steering wheel on OK, both in career and in free
        // drive, and Controls still toggles back to arrows.
        PlayerPrefs.SetInt("SelectedControls", 2);
        Career(1);
        Tap("OK");
        Assert.Null(Find("Arrows"));
        Assert.True(Find("SteeringWheel").activeSelf);

        PlayerPrefs.SetInt("Mode", 0);
        Application.LoadLevel("Gameplay");
        Frames(2);
        Tap("OK");
        Assert.True(Find("SteeringWheel").activeSelf);
        Tap("Controls");
        Assert.True(Find("Arrows").activeSelf);
        Assert.Null(Find("SteeringWheel"));
    }

    [Fact] // J14
    public void RestartResumesAtTheCheckpoint()
    {
        PlayerPrefs.SetInt("Mode", 1);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        PlayerPrefs.SetInt("Selected Bus", 3);
        PlayerPrefs.SetInt("CheckPointStatus", 1);
        // Open(5) loads Gameplay1, where CheckPointStatus 1 puts bus 3 on the checkpoint's
        // position and rotation. A restart keeps it there until the status is cleared, after which
        // the bus starts at (1000, 0, 0).
        GameplayScript level = Open(5);
        Transform bus = level.buses[2].transform, checkPoint = Find("CheckPoint").transform;
        Assert.Equal(checkPoint.position, bus.position);
        Assert.Equal(checkPoint.rotation, bus.rotation);

        Tap("OK");
        Tap("Pause");
        Tap("Restart");
        Assert.Equal("Gameplay1", Application.loadedLevelName);
        Assert.Equal(new Vector3(5, 0, 7), Level.buses[2].transform.position);

        PlayerPrefs.SetInt("CheckPointStatus", 0);
        Tap("OK");
        Tap("Pause");
        Tap("Restart");
        Assert.Equal(new Vector3(1000, 0, 0), Level.buses[2].transform.position);
        Assert.Empty(Host.Errors);
    }
}
