/*
 * Plays the boat game through the test host, which registers scenes by name with a builder, loads
 * them, steps frames and feeds mouse and key input. Each test checks what the gameplay scripts
 * leave in PlayerPrefs, on objects and in audio counts. AddScenes registers all 23 scenes at once,
 * and Level loads one and waits two frames before looking up its GamePlayScript; BoatLevel and
 * CarSelection build the objects those scripts look for. Press underlies both Click, for buttons
 * drawn in OnGUI, and Tap, for world objects seen through the HUD camera.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BoatGameTests : GameTest
{
    // The static flags outlive a scene, as in the engine: each test starts them as a fresh run does.
    public BoatGameTests()
    {
        // Five lives give the 100 life bonus that the completed-level test counts on; tests that
        // want fewer set life themselves before loading.
        GamePlayScript.life = 5;
        Parking.Isparked = false;
    }

    /// <summary>Draws and updates dialogs that are not components, as their callers do.</summary>
    class Draw : MonoBehaviour
    {
        /// <summary>
        /// Both start as empty actions, so a Draw with nothing assigned still has something to call
        /// each frame; the dialog test replaces them with a dialog's Update and OnGUI.
        /// </summary>
        public Action gui = () => { }, update = () => { };
        void Update() => update();
        void OnGUI() => gui();
    }

    // Scene 0 the menu, 2 car selection, 3 to 22 the boat levels "Level0" to "Level19".
    static void AddScenes()
    {
        // The name is Level plus i - 3, so scene 9 is Level6 (hence the time_level6 and
        // cash_level6 keys below) and scene 13 is Level10. Scenes 1 and 2 are named Level-2 and
        // Level-1; scene 1 builds nothing and scene 2 builds the car selection.
        for (int i = 0; i < 23; i++)
            Host.AddScene(i == 0 ? "MainMenuScene" : "Level" + (i - 3), i == 2 ? CarSelection : i > 2 ? BoatLevel : () => { });
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        // The transform's parent setter keeps the world position, so a new child stays at the
        // world origin until a position is set.
        if (parent) g.transform.parent = parent.transform;
        return g;
    }

    // A button the HUD camera (at y 100, facing +z) sees.
    static GameObject Btn(string name, GameObject parent, float x)
    {
        GameObject b = Obj(name, parent);
        // Set after parenting, so this is the world position whatever the parent's place: 3 below
        // the HUD camera's height and 5 in front of it.
        b.transform.position = new Vector3(x, 97, 5);
        b.AddComponent<BoxCollider>();
        b.AddComponent<SpriteRenderer>();
        return b;
    }

    static void BoatLevel()
    {
        // Tap finds the HUD camera by its HUDCamera tag, so that tag must stay on this object.
        GameObject hud = Obj("HUD", null, "HUDCamera"), cam = Obj("Main Camera", null, "MainCamera");
        hud.transform.position = new Vector3(0, 100, 0);
        cam.transform.position = new Vector3(0, 5, -10);
        // boat1 is the only boat here, and the first test expects a stored choice of boat3 to come
        // back as boat1.
        GameObject boat = Obj("boat1", null, "Boats");
        boat.AddComponent<CarController>();
        boat.AddComponent<Rotation>();
        cam.AddComponent<SmoothFollow>().target = boat.transform;
        cam.AddComponent<RotatingArround>().target = boat;
        // A freshly loaded level is expected to remove trailer0 while trailer1 stays active.
        Obj("trailer0", null, "trailers");
        Obj("Label").AddComponent<GUITexture>();
        GameObject box = Obj("CoinBox");
        // The coin box's clip gets a length of 1 s; the coin test waits 2 s after the pickup
        // before expecting the coin gone.
        box.AddComponent<Animation>()["CoinCollisionAnimation"].length = 1;
        Obj("Coin", box).AddComponent<CoinScript>().IsRotate = true;
        var g = Obj("Game").AddComponent<GamePlayScript>();
        // MainCamera and Maincam both refer to the one Camera on the main camera object.
        g.MainCamera = g.Maincam = cam.AddComponent<Camera>();
        g.hcamera = hud.AddComponent<Camera>();
        g.CameraMovement = Obj("CameraHelp");
        g.CameraMovement.SetActive(false);
        g.Base = Obj("Base");
        g.InsideCamera = Obj("Inside");
        g.trailer1 = Obj("trailer1", null, "trailers");
        g.loading = Obj("Loading");
        g.deductionMoney = Obj("Deduction");
        g.Cashshow = Obj("Cash");
        g.Timeshow = Obj("Time");
        g.Cashshow.AddComponent<TextMesh>();
        g.Timeshow.AddComponent<TextMesh>();
        g.CameraButton = Btn("CameraButton", hud, 3);
        g.CameraButton.AddComponent<DialogButton>();
        g.GameOverDialogue = Obj("Result");
        g.GameOverDialogue.AddComponent<SpriteRenderer>();
        g.Mainmenu = Btn("Menu", g.GameOverDialogue, -2);
        g.Next = Btn("Next", g.GameOverDialogue, 0);
        g.Restart = Btn("Restart", g.GameOverDialogue, 2);
        // The result panel, its three buttons and the cash, time and deduction texts all start
        // hidden, so activeSelf later tells the tests what the game itself showed.
        foreach (GameObject o in new[] { g.Mainmenu, g.Next, g.Restart, g.GameOverDialogue, g.Cashshow, g.Timeshow, g.deductionMoney }) o.SetActive(false);
        (g.timeup, g.crashed, g.Completed) = (new Sprite(), new Sprite(), new Sprite());
    }

    static void CarSelection()
    {
        Obj("HUD", null, "HUDCamera").AddComponent<Camera>();
        Obj("BuyButton").AddComponent<SpriteRenderer>().gameObject.AddComponent<DialogButton>();
        Obj("Timer").AddComponent<Timer>();
        var s = Obj("Selection").AddComponent<CarSelectionSceneScript>();
        s.gameObject.AddComponent<AudioSource>();
        // Three boats, of which the selection test expects only the first to be left active.
        s.cars = new[] { Obj("boat1"), Obj("boat2"), Obj("boat3") };
        (s.skin_button_play, s.skin_button_back) = (new GUISkin(), new GUISkin());
        (s.texture_loading, s.texture_loading2) = (Obj("Loading"), Obj("Loading2"));
    }

    static GamePlayScript Level(int scene)
    {
        // Scenes are registered only while the list is empty, so a test that calls Level several
        // times doesn't add the 23 scenes again.
        if (Host.SceneNames.Length == 0) AddScenes();
        Application.LoadLevel(scene);
        Frames(2);
        return Object.FindObjectOfType<GamePlayScript>();
    }

    /// <summary>
    /// Reads the private oneShots count of the object's AudioSource by reflection; tests compare it
    /// before and after an action to count the sounds played. An object with no AudioSource makes
    /// GetValue throw.
    /// </summary>
    static int Shots(Component c) => (int)typeof(AudioSource).GetField("oneShots", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(c.GetComponent<AudioSource>());

    static void Press(float x, float y)
    {
        // Down and up each get a frame of their own, so a script sees the press in one frame and
        // the release in the next.
        Host.MouseAt(x, y);
        Host.MouseDown();
        Host.Frame();
        Host.MouseUp();
        Host.Frame();
    }

    /// <summary>Clicks the GUI button drawn i-th in the last OnGUI.</summary>
    static void Click(int i)
    {
        Rect r = Host.GuiButtons[i];
        // GUI rects measure y down from the top and screen points measure y up from the bottom, so
        // the centre is flipped. For example, a 100 by 40 button at (10, 20) on a 480-high screen
        // is pressed at (60, 440).
        Press(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
    }

    /// <summary>Taps an object through the HUD camera.</summary>
    static void Tap(GameObject o)
    {
        // WorldToScreenPoint already gives y up from the bottom, so no flip is needed here, unlike
        // in Click.
        Vector3 p = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>().WorldToScreenPoint(o.transform.position);
        Press(p.x, p.y);
    }

    /// <summary>
    /// A result of 1 is a completed level and 0 a crash, as the assertions on the shown sprite and
    /// on the crash flags bear out.
    /// </summary>
    static void Over(GamePlayScript g, int result) => g.SendMessage("SetGameOverWithCrash", result);
    /// <summary>
    /// The sprite on the result panel tells which outcome was shown: timeup, crashed or Completed.
    /// </summary>
    static Sprite Shown(GamePlayScript g) => g.GameOverDialogue.GetComponent<SpriteRenderer>().sprite;

    [Fact] // J36
    public void LevelSetsUpAndTheCameraButtonSwitchesViews()
    {
        PlayerPrefs.SetString("selected_car", "boat3");
        GamePlayScript g = Level(9);
        Assert.Equal("boat1", PlayerPrefs.GetString("selected_car"));
        Assert.Equal("GamePlay", g.tag);
        // The level removes trailer0 on load while trailer1 stays active.
        Assert.Null(Find("trailer0"));
        Assert.True(g.trailer1.activeSelf);
        Assert.NotNull(Find("Label").GetComponent<GUITexture>().texture);
        Host.Run(2);
        // The camera helper object turns on within the first 2 s of the level.
        Assert.True(g.CameraMovement.activeSelf);

        Transform cam = g.MainCamera.transform, boat = g.selectedCar.transform;
        // The place and 30° turn differ from the camera's, so both the copied turn and the absence
        // of following can be seen.
        boat.position = new Vector3(4, 0, 4);
        boat.rotation = Quaternion.Euler(0, 30, 0);
        Tap(g.CameraButton); // inside view: no following, the boat's turn copied
        Host.Frame();
        Assert.Equal(30, cam.eulerAngles.y, 2);
        Assert.NotEqual(4, cam.position.x, 2);
        Tap(g.CameraButton); // following again
        Assert.Equal(4, cam.position.x, 2);

        // When docked, the inside view copies the Base's 60° turn rather than the boat's, and the
        // orbit script is turned off.
        g.isDocked = true;
        g.Base.transform.rotation = Quaternion.Euler(0, 60, 0);
        g.InsideViewSwitchOn();
        Host.Frame();
        Assert.Equal(60, cam.eulerAngles.y, 2);
        Assert.False(cam.GetComponent<RotatingArround>().enabled);
        g.CameraChange();
        Assert.True(cam.GetComponent<RotatingArround>().enabled && !g.isDockedInside);
        // Two calls in a row bring the camera back to the state it had, as do the two taps on the
        // camera button below.
        g.MyCameraButtonClicked();
        g.MyCameraButtonClicked();
        Assert.True(cam.GetComponent<RotatingArround>().enabled);
        Tap(g.CameraButton);
        Tap(g.CameraButton);
        Assert.True(cam.GetComponent<RotatingArround>().enabled && !g.CameraClick);

        // ResetAll runs with a Label1 texture present and trailer0 shown again, and is expected to
        // hide the trailer and vibrate once.
        Obj("Label1").AddComponent<GUITexture>();
        Obj("trailer0", null, "trailers"); // shown, as on a fresh level
        g.ResetAll();
        Assert.Null(Find("trailer0"));
        Assert.Equal(1, Host.Vibrations);
        PlayerPrefs.SetInt("trailer", 1); // trailer0 is hidden by the loop before boat1 hides it
        g = Level(9);
        Assert.Null(Find("trailer0"));
        Assert.True(g.trailer1.activeSelf);
        Assert.Equal("GamePlay", g.tag);
    }

    [Fact] // J36
    public void LivesAreSetOnScenes9To23Only()
    {
        // Scene 14 sets 3 lives and scene 13 sets 5.
        Level(14);
        Assert.Equal(3, GamePlayScript.life);
        Level(13);
        Assert.Equal(5, GamePlayScript.life);
        // Scene 8 lies outside the range, so the 1 set here survives its load.
        GamePlayScript.life = 1;
        Level(8);
        Assert.Equal(1, GamePlayScript.life);
    }

    [Fact] // J37
    public void IgnitionStartAndPauseMenusWithTheirConfirmations()
    {
        GamePlayScript g = Level(9);
        var car = g.selectedCar.GetComponent<CarController>();
        g.SendMessage("f1");
        // The first f1 delays its sound by about 4 s: nothing is played at 3.9 s, and one shot is
        // played by 4.1 s.
        Host.Run(3.9f);
        Assert.Equal(0, Shots(g));
        Host.Run(0.2f);
        Assert.Equal(1, Shots(g));
        g.SendMessage("f1"); // the ignition is delayed once only
        Assert.Equal(2, Shots(g));
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Single(Host.GuiButtons); // not started: no pause
        g.SendMessage("f2");
        Assert.True(car.gameStarted);

        // In the pause menu, index 1 is main menu, 2 is restart and 3 is resume; in a
        // confirmation, 1 answers yes and 2 answers no.
        Click(0); // the HUD's pause button
        Assert.True(car.paused && g.selectedCar.GetComponent<Rotation>().paused);
        Click(3); // resume
        Assert.False(car.paused);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(car.paused);
        Click(2); // restart asks: no
        Click(2);
        Click(1); // main menu asks: no
        Click(2);
        // After two declined confirmations, the four pause-menu buttons are drawn again.
        Assert.Equal(4, Host.GuiButtons.Count);
        Click(2); // restart: yes
        Click(1);
        Host.Frame();
        // The restart reloaded scene 9 and destroyed the old GamePlayScript, which Unity's Object
        // bool conversion reports as false.
        Assert.False(g);
        Assert.Equal(9, Application.loadedLevel);

        // The reloaded level is started with f2 before Escape is tried.
        g = Object.FindObjectOfType<GamePlayScript>();
        g.SendMessage("f2");
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Click(1); // main menu: yes
        Click(1);
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
        // Leaving for the menu sets rateus to 1 and ad_flag to 2.
        Assert.Equal(1, Int("rateus"));
        Assert.Equal(2, Int("ad_flag"));
    }

    [Fact] // J38
    public void CompletedLevelPaysAndItsPanelButtonsWork()
    {
        PlayerPrefs.SetInt("carscore", 250);
        GamePlayScript g = Level(9);
        Over(g, 1); // 600 for the level, 83 for the time, 100 for 5 lives, the boat's 250: ×10
        Assert.True(GamePlayScript.isGameOver);
        Assert.Same(g.Completed, Shown(g));
        Assert.True(g.Next.activeSelf && g.Restart.activeSelf && g.Mainmenu.activeSelf);
        // (600 + 83 + 100 + 250) × 10 = 10330, added to a cash of 0.
        Assert.Equal(10330, Int("cash"));
        Assert.Equal("10330", g.Cashshow.GetComponent<TextMesh>().text);
        Assert.Equal(2, Int("levels"));
        // The level was finished at once, so its stored time is 0; the default of -1 shows that
        // the key was written.
        Assert.Equal(0, PlayerPrefs.GetInt("time_level6", -1));
        Assert.Equal(3, Int("level_star6"));
        Assert.Equal(1, Shots(g));

        // Next loads the following scene, 10. Restart reloads it, and Mainmenu goes to scene 0
        // with the same rateus and ad_flag as the pause menu.
        Tap(g.Next);
        Assert.Equal(10, Application.loadedLevel);
        g = Object.FindObjectOfType<GamePlayScript>();
        Over(g, 1);
        Tap(g.Restart);
        Assert.False(g);
        Assert.Equal(10, Application.loadedLevel);
        g = Object.FindObjectOfType<GamePlayScript>();
        Over(g, 1);
        Tap(g.Mainmenu);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Int("rateus"));
        Assert.Equal(2, Int("ad_flag"));
    }

    [Fact] // J38
    public void ResultFormulaUnlockAndCrashFollowTheirRules()
    {
        // Scene 4 is Level1, so the whole 1500 comes without a life bonus.
        Over(Level(4), 1); // level index 1 or less: no life bonus
        Assert.Equal(1500, Int("cash"));
        PlayerPrefs.SetInt("levels", 7);
        GamePlayScript.life = 0;
        // Scene 8 is Level5, below the 7 levels already unlocked.
        GamePlayScript g = Level(8);
        Over(g, 1); // no life left still earns the first bonus, 25
        Assert.Equal(1500 + 5750, Int("cash"));
        Assert.Equal(7, Int("levels")); // an earlier level unlocks nothing
        // Scene 9 is Level6; finishing it with levels at 7 raises levels to 8.
        Over(Level(9), 1);
        Assert.Equal(8, Int("levels"));

        g = Level(13); // "Level10" is the last: Next leads to the menu
        Over(g, 1);
        Tap(g.Next);
        Assert.Equal("MainMenuScene", Application.loadedLevelName);

        g = Level(9);
        // A crash sets both static flags, pauses the boat, plays two sounds and pays nothing for
        // the level.
        Over(g, 0);
        Assert.True(GamePlayScript.isCrashed && GamePlayScript.isGameOver);
        Assert.True(g.selectedCar.GetComponent<CarController>().paused);
        Assert.Equal(2, Shots(g)); // crash and fail
        Assert.Equal(0, Int("cash_level6"));
        // The crash panel waits about 3 s. The cash text is still hidden at 2.9 s; by 3.1 s the
        // follow script is gone and the crashed sprite shows with no Next button.
        Host.Run(2.9f);
        Assert.False(g.Cashshow.activeSelf);
        Host.Run(0.2f);
        Assert.Null(g.Maincam.GetComponent<SmoothFollow>());
        Assert.Same(g.crashed, Shown(g));
        Assert.False(g.Next.activeSelf);
    }

    [Fact] // J39
    public void HoldingOnTheBayOrEnteringTheGoalCompletesTheLevel()
    {
        GamePlayScript g = Level(9);
        // With TruckDone set and a parking box 2 below the boat, the level completes once the bar
        // empties.
        g.selectedCar.AddComponent<Detection>().TruckDone = true;
        Obj("Parking").AddComponent<BoxCollider>().transform.position = new Vector3(0, -2, 0);
        // 116 / 0.4 = 290 frames, which the test expects to finish between 4.5 s and 5 s of
        // running.
        Host.Run(4.5f); // the bar empties by 0.4 of 116 a frame
        Assert.False(GamePlayScript.isGameOver);
        Host.Run(0.5f);
        Assert.Same(g.Completed, Shown(g));

        g = Level(9);
        var bay = Obj("Bay").AddComponent<Parking>();
        GameObject goal = Obj("Goal", null, "GameOver");
        // One frame lets the new Parking component start before the trigger is sent to it.
        Host.Frame();
        bay.SendMessage("OnTriggerEnter", goal.AddComponent<BoxCollider>());
        // The goal completes the level about 2 s after the trigger: not yet at 1.9 s, done by 2.1
        // s, with Isparked set.
        Host.Run(1.9f);
        Assert.False(GamePlayScript.isGameOver);
        Host.Run(0.2f);
        Assert.True(Parking.Isparked);
        Assert.Same(g.Completed, Shown(g));
    }

    [Fact] // J39
    public void TimeRunsOutOncePausesDoNotCount()
    {
        GamePlayScript g = Level(3); // 4 × 30 s
        g.SendMessage("f1");
        g.SendMessage("f2");
        var timer = Object.FindObjectOfType<GameTimer>();
        timer.Decrement(7); // early in the level: 7 s less left
        Assert.Equal(7, timer.GetElapsedTime());
        timer.Increment(1000); // more than has passed: full again, and the bar still shrinks
        Assert.Equal(0, timer.GetElapsedTime());
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        // 200 s pass in 1 s steps while paused, and none of it may count toward the 120 s limit.
        Host.Run(200, 1);
        Click(3);
        // Reads the private timebar_rect so the bar's width can be compared before and after
        // running.
        var bar = typeof(GameTimer).GetField("timebar_rect", BindingFlags.NonPublic | BindingFlags.Instance);
        float full = ((Rect)bar.GetValue(timer)).width;
        // Increment emptied the clock, so the full 120 s remain. The level is not over at 119.5 s
        // and is over by 120 s, with the bar narrower than before.
        Host.Run(119.5f, 0.5f);
        Assert.False(GamePlayScript.isGameOver);
        Assert.True(((Rect)bar.GetValue(timer)).width < full);
        Host.Run(0.5f, 0.5f);
        Assert.Same(g.timeup, Shown(g));
        // A time-up shows 0 as the cash.
        Assert.Equal("0", g.Cashshow.GetComponent<TextMesh>().text);
        int shots = Shots(g);
        // Running 130 s more after the end plays no further sounds, so time runs out only once.
        Host.Run(130, 1);
        Assert.Equal(shots, Shots(g));

        int elapsed = timer.GetElapsedTime();
        // The 3 s spent paused leave the elapsed time unchanged.
        timer.Pause();
        Host.Run(3, 1);
        timer.Resume();
        Assert.Equal(elapsed, timer.GetElapsedTime());
    }

    [Fact] // J40
    public void HittingAColliderCosts500WhileCashIsAbove500AndNotParked()
    {
        // 501 is just above the 500 limit, so one hit takes 500 and leaves 1.
        PlayerPrefs.SetInt("cash", 501);
        GamePlayScript g = Level(9);
        var hull = g.selectedCar.AddComponent<BoxCollider>();
        var rock = Obj("Rock", null, "Collider").AddComponent<BoxCollider>();
        var money = g.selectedCar.AddComponent<DetectionMoney>();
        Host.Frame();
        money.SendMessage("OnCollisionEnter", Host.Collision(hull, rock));
        Assert.Equal(1, Int("cash"));
        Assert.True(g.deductionMoney.activeSelf);
        Assert.Equal(1, Shots(g));
        // With 1 left, this hit costs nothing. Neither do the parked hit nor the hit on a
        // Terrain-tagged object, so cash stays at the 1000 set in between.
        money.SendMessage("OnCollisionEnter", Host.Collision(hull, rock));
        PlayerPrefs.SetInt("cash", 1000);
        Parking.Isparked = true;
        money.SendMessage("OnCollisionEnter", Host.Collision(hull, rock));
        Parking.Isparked = false;
        rock.tag = "Terrain";
        money.SendMessage("OnCollisionEnter", Host.Collision(hull, rock));
        Assert.Equal(1000, Int("cash"));
    }

    [Fact] // J41
    public void CoinSpinsIsCollectedShrinksAndFillsTheCoinBox()
    {
        GamePlayScript g = Level(8); // level index 5: coin boxes, a 17 s coin
        var coin = Object.FindObjectOfType<CoinScript>();
        // One frame must change the coin's turn about y.
        float turn = coin.transform.eulerAngles.y;
        Host.Frame();
        Assert.NotEqual(turn, coin.transform.eulerAngles.y);
        var animation = coin.transform.parent.GetComponent<Animation>();
        PlayerPrefs.SetInt("sound", 1);
        // With sound on, the pickup plays the box animation and one sound, and the coin is
        // inactive 2 s later.
        coin.SendMessage("OnTriggerEnter", g.selectedCar.AddComponent<BoxCollider>());
        Assert.True(animation.isPlaying);
        Assert.Equal(1, Shots(coin));
        Host.Run(2);
        Assert.False(coin.gameObject.activeSelf);
        Over(g, 1);
        // Finishing twice pays the coin box only once: 300 coins, with box_level5 stored as 3.
        Over(g, 1); // a box is paid once
        Assert.Equal(300, Int("coins"));
        Assert.Equal(3, Int("box_level5"));

        Level(8);
        coin = Object.FindObjectOfType<CoinScript>();
        // An uncollected coin stays until about 17 s, and then its whole box is hidden.
        Host.Run(16.5f);
        Assert.True(coin.gameObject.activeSelf);
        Host.Run(1);
        Assert.False(coin.transform.parent.gameObject.activeSelf);

        // With sound off, the pickup plays no sound.
        PlayerPrefs.SetInt("sound", 0);
        g = Level(8);
        coin = Object.FindObjectOfType<CoinScript>();
        coin.SendMessage("OnTriggerEnter", g.selectedCar.AddComponent<BoxCollider>());
        Assert.Equal(0, Shots(coin));
    }

    [Fact] // J42
    public void CarSelectionSavesCarZeroAndLoadsTheStoredLevel()
    {
        // The stored level is the scene the selection loads once a purchase is made.
        PlayerPrefs.SetInt("level", 5);
        AddScenes();
        Application.LoadLevel(2);
        Host.Frame();
        var s = Object.FindObjectOfType<CarSelectionSceneScript>();
        Assert.True(s.cars[0].activeSelf && !s.cars[1].activeSelf && !s.cars[2].activeSelf);
        Assert.Equal("boat1", PlayerPrefs.GetString("selected_car"));
        // Loading the selection leaves these keys at 0, 20, 22, 250 and 0, in the order listed.
        Assert.Equal(new[] { 0, 20, 22, 250, 0 }, Array.ConvertAll(new[] { "trailer", "steer", "engine", "carscore", "fourwheeldrive" }, Int));
        Assert.True(s.texture_loading2.activeSelf);
        Assert.Empty(Host.GuiButtons);
        PlayerPrefs.SetInt("car1", 0);
        // A purchase of car sets car1 to 1, and the next frame loads scene 5.
        s.StoreSuccessfullPurchaseEventListener("car");
        Assert.Equal(1, Int("car1"));
        Host.Frame();
        Assert.Equal(5, Application.loadedLevel);

        // With 70000 and 1200 the answer is bus3. Once car3 is owned it is bus2, stored with
        // 31000; 30999 with 5000 gives an empty name.
        Assert.Equal("bus3", CarSelectionSceneScript.checkCarUnlock(70000, 1200));
        PlayerPrefs.SetInt("car3", 1);
        Assert.Equal("bus2", CarSelectionSceneScript.checkCarUnlock(70000, 1200));
        Assert.Equal(31000, Int("checkCarUnlock_Cash"));
        Assert.Equal("", CarSelectionSceneScript.checkCarUnlock(30999, 5000));

        Application.LoadLevel(2);
        // Escape on the selection screen goes back to scene 1.
        Host.PressKey(KeyCode.Escape);
        Frames(2);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact] // J43
    public void DialogsRaiseTheirEventsOrHide()
    {
        string got = "";
        var over = new GameOverDialog();
        over.Audio_Star += () => got += "*";
        over.Button_MainMenu_OnClick += () => got += "M";
        over.Button_Next_OnClick += () => got += "N";
        over.Button_Restart_OnClick += () => got += "R";
        var draw = new GameObject().AddComponent<Draw>();
        (draw.update, draw.gui) = (over.Update, over.OnGUI);
        over.Show(1, 2);
        Host.Run(2); // a star each 0.5 s, two with sound
        // Buttons 0, 1 and 2 raise main menu, next and restart, in that order.
        Click(0);
        Click(1);
        Click(2);
        over.Show(0, 0); // no next after a crash
        Host.Run(1);
        // With no Next after a crash, index 1 is now Restart, which gives the last R.
        Click(1);
        Assert.Equal("**MNRR", got);
        over.Hide();

        var noCoins = new NoCoinsDialog();
        noCoins.NoCoins_Button_Morecoins_OnClick += () => got += "c";
        noCoins.NoCoins_Button_Later_OnClick += () => got += "l";
        var cash = new NotEnoughCashDialog();
        cash.NoCash_Button_Ok_OnClick += () => got += "o";
        var coins = new NotEnoughCoinsDialog();
        var unlock = new UnlockCarDialog();
        unlock.UnlockCar_Yes_OnClick += () => got += "y";
        unlock.UnlockCar_No_OnClick += () => got += "n";
        var rate = new RateUsDialog();
        rate.RateUs_Button_Sure_OnClick += () => got += "s";
        rate.RateUs_Button_Later_OnClick += () => got += "t";
        var locked = new LevelLockedDialog();
        locked.sound_click += () => got += "k";
        var help = new control_help();
        help.button_k += () => got += "h";
        var licence = new licence();
        licence.On_Ok_Click += () => got += "L";
        // All eight dialogs are drawn each frame, but only the one just shown draws buttons.
        draw.gui = () => { noCoins.OnGUI(); cash.OnGUI(); coins.OnGUI(); unlock.OnGUI(); rate.OnGUI(); locked.OnGUI(); help.OnGUI(); licence.OnGUI(); };
        foreach (Action show in new Action[] { noCoins.Show, cash.Show, coins.Show, unlock.Show, rate.Show, locked.Show, help.showed, licence.show })
        {
            show();
            Host.Frame();
            // Buttons are clicked from last drawn to first, so each pair's letters appear second
            // button first, such as l then c for the no-coins dialog.
            for (int i = Host.GuiButtons.Count - 1; i >= 0; i--) Click(i);
            (noCoins.isShown, unlock.isShown, rate.isShown, help.isshow, licence.ishow) = (false, false, false, false, false);
        }
        Assert.Equal("**MNRRlconytskhL", got);
        // The cash, coins and level-locked dialogs hide themselves on a click, while the other
        // five are hidden by hand in the loop. The coins dialog adds no letter because no handler
        // is attached to it.
        Assert.False(cash.isShown || coins.isShown || locked.isShown);
    }

    [Fact] // J44
    public void TimersToggleAndPauseAndTheLifeBoxBlinks()
    {
        var timer = new GameObject("T").AddComponent<Timer>();
        // With a 1 s duration, Toggle is false at 0.5 s, true once at 1.1 s, and false again on
        // the next call.
        timer.SetTimeDuration(1);
        Host.Run(0.5f);
        Assert.False(timer.Toggle());
        Host.Run(0.6f);
        Assert.True(timer.Toggle());
        Assert.False(timer.Toggle());
        // The 5 s spent paused leave the elapsed time at 1; one more running second brings it to
        // 2.
        timer.pause();
        Host.Run(5);
        Assert.Equal(1, timer.GetElapsedTime());
        timer.resume();
        Host.Run(1);
        Assert.Equal(2, timer.GetElapsedTime());

        var blink = new GameObject("Life").AddComponent<SpritesheetAnimation>();
        Host.Frame();
        // Animate with 2 rounds puts a clone of the Blink object in the scene, which is removed
        // between 0.9 s and 1.1 s once the rounds end.
        blink.Animate(2, new GameObject("Blink").AddComponent<Timer>().gameObject);
        Host.Run(0.9f); // two rounds of 0.2 s frames
        Assert.NotNull(Find("Blink(Clone)"));
        Host.Run(0.2f);
        Assert.Null(Find("Blink(Clone)"));
    }
}
