/*
 * Builds each screen of the bus game in code and registers the builders with Host by scene name.
 * Every builder starts with NewScene, which empties the three shared lists. It then creates
 * objects through Obj, Panel, Button and Label, and the last three record what they make, so the
 * lists describe the scene built last. Buttons, Panels and Texts filter those lists by what is
 * shown when they are enumerated, and Tap invokes a recorded handler by its word.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the bus game: its scenes in build order, each built in code with just the
/// objects its scripts look up or are wired to (the art is blank), and each screen's buttons wired
/// to the handlers a tap calls, as the engine's UI would.
/// </summary>
public static class BusGame
{
    /// <summary>
    /// One tappable entry. word is what Tap matches, button is the object whose active state and
    /// Image decide reachability, cover is an optional blocker, and click is the handler Tap
    /// invokes.
    /// </summary>
    class Wired { public string word; public GameObject button, cover; public Action click; }

    static readonly List<Wired> buttons = new List<Wired>();
    static readonly List<GameObject> panels = new List<GameObject>();
    static readonly List<Text> labels = new List<Text>();

    public static void AddScenes()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Loading", Loading);
        Host.AddScene("TaxiSelection", TaxiSelection);
        Host.AddScene("LevelSelection", LevelSelection);
        Host.AddScene("Gameplay", Gameplay);
    }

    /// <summary>The current screen's buttons that a tap can reach.</summary>
    public static IEnumerable<string> Buttons
    {
        get { foreach (Wired b in buttons) if (Reachable(b)) yield return b.word; }
    }

    /// <summary>
    /// activeInHierarchy leaves out a panel under a hidden parent even when its own flag is on. The
    /// first test drops an entry whose object tests false.
    /// </summary>
    public static IEnumerable<string> Panels
    {
        get { foreach (GameObject p in panels) if (p && p.activeInHierarchy) yield return p.name; }
    }

    /// <summary>What the current screen's shown labels say.</summary>
    public static IEnumerable<string> Texts
    {
        // A label is listed only while its object is shown and its text is not empty, so a label
        // that no script has written yet is skipped.
        get { foreach (Text t in labels) if (t && t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)) yield return t.text; }
    }

    /// <summary>Calls what the named button is wired to; false when no such button can be tapped.</summary>
    public static bool Tap(string name)
    {
        // Find takes the first reachable match in registration order and ignores case, so "ok"
        // finds "OK". Names repeat in Gameplay (OK, Restart, Home), and only the copy inside a
        // shown dialog is reachable.
        Wired b = buttons.Find(w => Reachable(w) && w.word.Equals(name, StringComparison.OrdinalIgnoreCase));
        // With no match nothing runs and Tap returns false, which Program reports together with
        // the list of buttons.
        b?.click();
        return b != null;
    }

    // A button is hit when it is shown, its image is on and nothing (a lock) covers it.
    static bool Reachable(Wired b) =>
        b.button && b.button.activeInHierarchy && b.button.GetComponent<Image>().enabled && !(b.cover && b.cover.activeInHierarchy);

    /// <summary>
    /// Must be the first step of every builder. Without it the previous scene's entries stay, and
    /// Tap could call handlers on objects from a scene that is no longer loaded.
    /// </summary>
    static void NewScene()
    {
        buttons.Clear();
        panels.Clear();
        labels.Clear();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        if (!active) g.SetActive(false);
        return g;
    }

    static GameObject Panel(string name, bool active = false, GameObject parent = null)
    {
        GameObject p = Obj(name, parent, active);
        panels.Add(p);
        return p;
    }

    /// <summary>
    /// Reachable reads the Image added here, so a script can make a button untappable by disabling
    /// its Image without hiding the object.
    /// </summary>
    static GameObject Button(string word, Action click, GameObject parent = null, GameObject cover = null)
    {
        GameObject g = Obj(word, parent);
        g.AddComponent<Image>();
        g.AddComponent<Button>();
        buttons.Add(new Wired { word = word, button = g, cover = cover, click = click });
        return g;
    }

    static Text Label(string name, GameObject parent = null)
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        labels.Add(t);
        return t;
    }

    static void Sound(string name) => Obj(name).AddComponent<AudioSource>();

    /// <summary>
    /// Built hidden, like every Panel; a screen shows it to load the next scene.
    /// </summary>
    static GameObject LoadingPanel()
    {
        GameObject g = Panel("Loading");
        g.AddComponent<LoadingScript>();
        return g;
    }

    /// <summary>
    /// The menu's handlers live on one MainMenuScript. Buttons built inside ModeSelection,
    /// SettingDialog, AboutUsDialog and RateDialog can be tapped only while their panel is shown.
    /// </summary>
    static void MainMenu()
    {
        NewScene();
        Sound("buttonclick");
        var menu = Obj("MainMenu").AddComponent<MainMenuScript>();
        // Buttons that the script must show or hide are stored in its fields; Rate, More and Buses
        // are only wired.
        menu.PlayButton = Button("Play", menu.PlayButtonClicked);
        menu.SettingButton = Button("Settings", menu.SettingButtonClicked);
        menu.AboutButton = Button("About", menu.AboutUsButtonClicked);
        Button("Rate", menu.RatebuttonClicked);
        Button("More", menu.MoreAppsButtonClicked);
        Button("Buses", menu.CarSelectionButtonClicked);
        menu.RemoveAds = Button("RemoveAds", menu.RemoveAdsButtonClicked);

        menu.ModeSelection = Panel("ModeSelection");
        Button("Career", menu.careerMode, menu.ModeSelection);
        Button("Free", menu.FreeMode, menu.ModeSelection);
        Button("Cross", menu.CrossButton, menu.ModeSelection);

        menu.SettingDialog = Panel("SettingDialog");
        Button("CloseSettings", menu.NotNowButtonClicked, menu.SettingDialog);
        menu.AboutUsDialog = Panel("AboutUsDialog");
        Button("CloseAbout", menu.NotNowButtonClicked2, menu.AboutUsDialog);

        menu.RateDialog = Panel("RateDialog");
        // RateUs sits on its own dialog and is handed that dialog, while FeedBack in the same
        // dialog is handled by the menu script.
        var rate = menu.RateDialog.AddComponent<RateUs>();
        rate.RateUsDialogue = menu.RateDialog;
        Button("RateNow", rate.RateClicked, menu.RateDialog);
        Button("NotNow", rate.NotNowClicked, menu.RateDialog);
        Button("Never", rate.NeverClicked, menu.RateDialog);
        Button("FeedBack", menu.FeedBackButtonClicked, menu.RateDialog);

        menu.Loading = LoadingPanel();
    }

    static void Loading()
    {
        NewScene();
        Obj("Loading").AddComponent<LoadingScript>();
    }

    static void TaxiSelection()
    {
        NewScene();
        Sound("buttonclick");
        var selection = Obj("TaxiSelection").AddComponent<TaxiSelectionScript>();
        selection.buses = Obj("Buses");
        for (int i = 1; i <= 4; i++) Obj("Bus" + i, selection.buses);
        selection.leftButton = Button("Left", selection.LeftNavButton_OnClick);
        selection.rightButton = Button("Right", selection.RightNavButton_OnClick);
        // This is the only panel built shown. Buy inside it can be tapped, and the Cost label
        // read, only while the lock is shown.
        selection.lockedImg = Panel("Locked", true);
        Button("Buy", selection.BuyButtonClicked, selection.lockedImg);
        selection.unlockAllButton = Button("UnlockAll", selection.UnlockAllBusClick);
        selection.VideoButton = Button("Video", selection.VideoButtonClicked);
        selection.SelectButton = Button("Select", selection.SelectButtonClicked);
        Button("Back", selection.BackButtonClicked);
        selection.XPText = Label("XP");
        selection.costText = Label("Cost", selection.lockedImg); // goes with the lock once the bus is bought
        selection.cost = new[] { 0, 2500, 5000, 8000 };
        selection.Loading = LoadingPanel();
    }

    static void LevelSelection()
    {
        NewScene();
        Sound("buttonclick");
        var selection = Obj("LevelSelection").AddComponent<LevelSelectionScript>();
        // Ten level buttons, each with its own Lock object as cover.
        selection.Locks = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // A fresh copy is made on each pass, so the lambda captures level and not the loop
            // variable i. "Level 3" therefore calls LevelButtonClicked(2); capturing i would give
            // every button 10.
            int level = i;
            // The lock is created before the button so it can be passed as cover, and is then
            // moved under it. It starts active, so each level button stays covered until its lock
            // is hidden.
            selection.Locks[i] = Obj("Lock");
            GameObject b = Button("Level " + (i + 1), () => selection.LevelButtonClicked(level), null, selection.Locks[i]);
            selection.Locks[i].transform.parent = b.transform;
        }
        selection.SelectButton = Obj("Select");
        Button("Back", selection.BackButtonClicked);
        selection.Loading = LoadingPanel();
    }

    /// <summary>
    /// The bus drives into the current level's parking zone and stops there: it is moved into the
    /// zone, its speed drops to 0 and the zone's trigger is told, as physics would.
    /// </summary>
    public static bool Park()
    {
        // Every level, with its zone, is built inactive, so which zone this finds depends on which
        // level a script has shown.
        var zone = UnityEngine.Object.FindObjectOfType<ParkingScript>();
        GameObject bus = GameObject.FindGameObjectWithTag("Bus");
        // Returning false here lets Program try "park" as a button name instead.
        if (!zone || !bus) return false;
        bus.transform.position = zone.transform.position;
        bus.GetComponent<Rigidbody>().velocity = Vector3.zero;
        zone.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
        return true;
    }

    /// <summary>
    /// Cameras other than the main one are built disabled. Camera.main needs an enabled camera
    /// tagged MainCamera, so it finds only Main Camera.
    /// </summary>
    static GameObject Camera(string name, bool enabled = true)
    {
        GameObject g = Obj(name);
        g.AddComponent<Camera>().enabled = enabled;
        return g;
    }

    /// <summary>One level scene: the selected bus, ten levels with their parking zones, and the HUD.</summary>
    public static void Gameplay()
    {
        NewScene();
        foreach (string sound in new[] { "buttonclick", "GPSound", "LevelCompleteSound", "LevelFailSound", "Crane" }) Sound(sound);
        var level = Obj("Gameplay").AddComponent<GameplayScript>();

        // Four buses, each inactive, tagged Bus, with a BoxCollider and a kinematic Rigidbody.
        // Each bus also gets its own StopAndStartCar object whose car is that bus.
        level.buses = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            level.buses[i] = Obj("Bus" + (i + 1), null, false);
            level.buses[i].tag = "Bus";
            level.buses[i].AddComponent<BoxCollider>();
            level.buses[i].AddComponent<Rigidbody>().isKinematic = true;
            Obj("StopAndStartCar").AddComponent<StopAndStartCar>().car = level.buses[i];
        }
        var selected = Obj("SelectedBus").AddComponent<SelectedBus>();
        (selected.Bus1, selected.Bus2, selected.Bus3, selected.Bus4) = (level.buses[0], level.buses[1], level.buses[2], level.buses[3]);
        // Selected Bus is 1-based with a default of 1: a stored 3 picks buses[2] for the
        // VehicleManager.
        int bus = PlayerPrefs.GetInt("Selected Bus", 1);
        Obj("MAIN").AddComponent<VehicleManager>().vehicle = level.buses[bus - 1].GetComponent<Rigidbody>();
        level.VehicleManagerHandler = GameObject.Find("MAIN");

        level.MainCamera = Camera("Main Camera");
        level.MainCamera.tag = "MainCamera";
        level.MainCamera.AddComponent<AudioListener>();
        var rig = level.MainCamera.AddComponent<EVP.VehicleCameraController>();
        // The rig gets the bus transforms in order, and setCoordinatesOfCameraBus1 to 4 index into
        // them.
        rig.buses = Array.ConvertAll(level.buses, b => b.transform);
        level.TruckInnerCamera = Camera("TruckInnerCamera", false);
        level.mapCamera = Camera("MapCamera", false).GetComponent<Camera>();
        level.AnimationCamera = Camera("AnimationCamera", false).GetComponent<Camera>();

        level.levels = new GameObject[10];
        level.busSpawnPosition = new GameObject[10];
        level.levelTimings = new int[10];
        // For level i: a spawn at x = i*1000 inside the level, a trigger parking zone at the same
        // x with z = 400, and a time limit of 120 + 30*i seconds. Level 1 gets 120 seconds and
        // level 10 gets 390.
        for (int i = 0; i < 10; i++)
        {
            level.levels[i] = Obj("Level" + (i + 1), null, false);
            level.busSpawnPosition[i] = Obj("Spawn" + (i + 1), level.levels[i]);
            level.busSpawnPosition[i].transform.localPosition = new Vector3(i * 1000, 0, 0);
            level.levelTimings[i] = 120 + 30 * i;
            GameObject zone = Obj("Parking", level.levels[i]);
            zone.transform.position = new Vector3(i * 1000, 0, 400);
            zone.AddComponent<BoxCollider>().isTrigger = true;
            zone.AddComponent<ParkingScript>().parkingfill = Obj("ParkingFill", zone).AddComponent<Image>();
        }
        level.LongDriveRandomPositions = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            level.LongDriveRandomPositions[i] = Obj("FreeDriveStart" + (i + 1)).transform;
            level.LongDriveRandomPositions[i].position = new Vector3(i * 500, 0, -2000);
        }
        level.FreeMode = Obj("FreeMode", null, false);

        GameObject driving = Obj("DrivingControls");
        level.controlsArr = new[] { Obj("Arrows", driving, false), Obj("SteeringWheel", driving, false) }; // the level shows the chosen set
        level.controls = new[] { driving, Obj("CraneControls"), Obj("ExcavatorControls") };
        GameObject top = Obj("TopButtons");
        level.remainingControls = new[] { top, Obj("Pedals") };
        // The four top buttons are children of TopButtons, so hiding that object makes all of them
        // unreachable.
        level.PauseButton = Button("Pause", level.pauseButtonClicked, top);
        Button("Camera", level.changeCamera, top);
        level.headLightButton = Button("Headlight", level.headLightButtonClicked, top).GetComponent<Image>();
        level.ControlsButton = Button("Controls", level.ControlSelectedButtonClicked, top);
        (level.headLightOn, level.headLightOff, level.control1, level.control2, level.timeUp) = (new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite());
        level.headLight = Obj("HeadLight", null, false);
        level.TimeBar = Obj("TimeBar");
        level.TimeText = Label("TimeText", level.TimeBar);
        level.Map = Obj("Map");
        Obj("Playerdot", level.Map);

        // Every dialog starts hidden, and the two OK buttons are told apart only by which dialog
        // is shown.
        level.ObjectiveDialog = Panel("ObjectiveDialog");
        level.objectiveText = Label("Objective", level.ObjectiveDialog);
        Button("OK", level.okButtonClicked, level.ObjectiveDialog);
        level.ObjectiveDialoge_FreeMode = Panel("FreeDriveDialog");
        Button("OK", level.okButtonClicked, level.ObjectiveDialoge_FreeMode);
        level.pauseDialog = Panel("PauseDialog");
        Button("Resume", level.resumeButtonClicked, level.pauseDialog);
        level.LevelFailDialog = Panel("LevelFailDialog");
        Obj("FailImage", level.LevelFailDialog).AddComponent<Image>();
        level.LevelFailText = Label("FailText", level.LevelFailDialog);
        level.LevelCompleteDialog = Panel("LevelCompleteDialog");
        Button("Next", level.NextButtonClicked, level.LevelCompleteDialog);
        // Each of the three dialogs gets its own Restart and Home. If more than one dialog were
        // shown, Tap would pick the pause dialog's buttons, because they are registered first.
        foreach (GameObject dialog in new[] { level.pauseDialog, level.LevelFailDialog, level.LevelCompleteDialog })
        {
            Button("Restart", level.restartButtonClicked, dialog);
            Button("Home", level.homeButtonClicked, dialog);
        }
        level.EvadeUI = Panel("EvadeUI");
        level.Loading = LoadingPanel();
    }
}
