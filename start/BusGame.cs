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
    class Wired { public GameObject button, cover; public Action click; }

    static readonly Dictionary<string, Wired> buttons = new Dictionary<string, Wired>(StringComparer.OrdinalIgnoreCase);
    static readonly List<GameObject> panels = new List<GameObject>();

    public static void AddScenes()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Loading", Loading);
        Host.AddScene("TaxiSelection", TaxiSelection);
        Host.AddScene("LevelSelection", LevelSelection);
    }

    /// <summary>The current screen's buttons that a tap can reach.</summary>
    public static IEnumerable<string> Buttons
    {
        get { foreach (var b in buttons) if (Reachable(b.Value)) yield return b.Key; }
    }

    public static IEnumerable<string> Panels
    {
        get { foreach (GameObject p in panels) if (p && p.activeInHierarchy) yield return p.name; }
    }

    /// <summary>Calls what the named button is wired to; false when no such button can be tapped.</summary>
    public static bool Tap(string name)
    {
        if (!buttons.TryGetValue(name, out Wired b) || !Reachable(b)) return false;
        b.click();
        return true;
    }

    // A button is hit when it is shown, its image is on and nothing (a lock) covers it.
    static bool Reachable(Wired b) =>
        b.button && b.button.activeInHierarchy && b.button.GetComponent<Image>().enabled && !(b.cover && b.cover.activeInHierarchy);

    static void NewScene()
    {
        buttons.Clear();
        panels.Clear();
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

    static GameObject Button(string word, Action click, GameObject parent = null, GameObject cover = null)
    {
        GameObject g = Obj(word, parent);
        g.AddComponent<Image>();
        g.AddComponent<Button>();
        buttons[word] = new Wired { button = g, cover = cover, click = click };
        return g;
    }

    static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    static void Sound(string name) => Obj(name).AddComponent<AudioSource>();

    static GameObject LoadingPanel()
    {
        GameObject g = Panel("Loading");
        g.AddComponent<LoadingScript>();
        return g;
    }

    static void MainMenu()
    {
        NewScene();
        Sound("buttonclick");
        var menu = Obj("MainMenu").AddComponent<MainMenuScript>();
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
        selection.lockedImg = Panel("Locked", true);
        Button("Buy", selection.BuyButtonClicked, selection.lockedImg);
        selection.unlockAllButton = Button("UnlockAll", selection.UnlockAllBusClick);
        selection.VideoButton = Button("Video", selection.VideoButtonClicked);
        selection.SelectButton = Button("Select", selection.SelectButtonClicked);
        Button("Back", selection.BackButtonClicked);
        selection.XPText = Label("XP");
        selection.costText = Label("Cost");
        selection.cost = new[] { 0, 2500, 5000, 8000 };
        selection.Loading = LoadingPanel();
    }

    static void LevelSelection()
    {
        NewScene();
        Sound("buttonclick");
        var selection = Obj("LevelSelection").AddComponent<LevelSelectionScript>();
        selection.Locks = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            int level = i;
            selection.Locks[i] = Obj("Lock");
            GameObject b = Button("Level " + (i + 1), () => selection.LevelButtonClicked(level), null, selection.Locks[i]);
            selection.Locks[i].transform.parent = b.transform;
        }
        selection.SelectButton = Obj("Select");
        Button("Back", selection.BackButtonClicked);
        selection.Loading = LoadingPanel();
    }
}
