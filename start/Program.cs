using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the bus game on the engine stand-in: loads MainMenu, then reads the player's taps from
/// standard input, one a line, and prints the screen after each. "escape" is the back key,
/// "park" drives the bus into the level's parking zone and stops it, "wait N" lets N seconds
/// pass, and the end of input quits (the engine saves PlayerPrefs then).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.PrefsFile = args.Length > 0 ? args[0] : "playerprefs.txt";
        BusGame.AddScenes();
        Application.LoadLevel("MainMenu");
        Settle();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (line.Equals("escape", StringComparison.OrdinalIgnoreCase)) Host.PressKey(KeyCode.Escape);
            else if (line.Equals("park", StringComparison.OrdinalIgnoreCase) && BusGame.Park()) { }
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds)) Host.Run(seconds);
            else if (!BusGame.Tap(line))
            {
                Console.WriteLine("no button \"" + line + "\" here; the buttons: " + string.Join(", ", BusGame.Buttons));
                continue;
            }
            Settle();
            Print();
        }
        PlayerPrefs.Save();
    }

    // A few frames, so that a Loading screen has loaded the next scene.
    static void Settle()
    {
        for (int i = 0; i < 4; i++) Host.Frame();
    }

    static void Print()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        Console.WriteLine("panels: " + string.Join(", ", BusGame.Panels));
        Console.WriteLine("texts: " + string.Join(", ", BusGame.Texts));
        Console.WriteLine("buttons: " + string.Join(", ", BusGame.Buttons));
        Console.WriteLine("prefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
        foreach (string error in Host.Errors) Console.WriteLine("error: " + error);
        Host.Errors.Clear();
        Console.WriteLine();
    }
}
