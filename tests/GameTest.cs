using System;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine: no objects, scenes, prefs, ads or purchases.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        ConsoliAds.Reset();
        GooglePlayCenterWrapper.Reset();
        GSSInAppPurchases.answerPaidInTest = false;
    }

    public void Dispose() => GSSInAppPurchases.answerPaidInTest = false;

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    /// <summary>The bus game as its start program builds it, on the named scene.</summary>
    protected static void StartBusGame(string scene)
    {
        if (System.Array.IndexOf(Host.SceneNames, "MainMenu") < 0) BusGame.AddScenes();
        Application.LoadLevel(scene);
        Frames(2);
    }

    /// <summary>Taps a button of the current screen, then lets a Loading screen do its work.</summary>
    protected static void Tap(string button)
    {
        Assert.True(BusGame.Tap(button), button + " can't be tapped");
        Frames(4);
    }

    protected static int Int(string key) => PlayerPrefs.GetInt(key);
    protected static GameObject Find(string name) => GameObject.Find(name);
}
