// The host's part: reads the player's commands, one a line, plays them on the engine stand-in and
// prints what the screen would show as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input, one per line, and plays them on the engine a frame at a
/// time. Main registers the scene builders, loads scene 0, then hands each line to run until run
/// reports that the game has quit. At the end of input it runs "quit" itself, so behaviours still
/// get OnApplicationQuit. run turns each line into a click, a button message, held keys for a count
/// of frames, a scene load, a saved preference or a text dump through show. A malformed line prints
/// a notice, and the loop goes on.
/// </summary>
public static class commands {

    static void Main()
    {
        // Registration must come first, since loadScene finds the builder by its index.
        scenes.register();
        Engine.loadScene(0);
        string sLine;
        while ((sLine = Console.ReadLine()) != null)
        {
            if (!run(sLine))
            {
                // run has already sent quit, so returning here keeps it from being sent twice.
                return;
            }
        }
        run("quit");
    }

    /// <summary>
    /// Runs one command; false once the game has quit.
    /// </summary>
    public static bool run(string sLine)
    {
        // Empty entries are dropped, so doubled spaces add no words, and a blank line has zero
        // words and falls to the "" case.
        string[] sWords = sLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode[] noKeys = new KeyCode[0];
        try
        {
            switch (sWords.Length == 0 ? "" : sWords[0])
            {
                case "":
                    break;
                case "click":
                    // No keys are held during a click frame, so any keys held before count as
                    // released.
                    Engine.frame(noKeys, new Vector3(int.Parse(sWords[1]), int.Parse(sWords[2]), 0));
                    break;
                case "press":
                    // An unknown message leaves goButton null, and frame then only plays an
                    // ordinary frame.
                    scenes.dButtons.TryGetValue(sWords[1], out GameObject goButton);
                    Engine.frame(noKeys, null, goButton, sWords[1]);
                    break;
                case "load":
                    Engine.loadScene(int.Parse(sWords[1]));
                    break;
                case "pref":
                    PlayerPrefs.SetInt(sWords[1], int.Parse(sWords[2]));
                    break;
                case "show":
                    show();
                    break;
                case "quit":
                    Engine.quit();
                    return false;
                default:
                    // For example, "D,UpArrow 3" plays three frames with D and UpArrow held;
                    // GetKeyDown is true only in the first of them. An unknown key name throws
                    // ArgumentException, which the filter below catches.
                    KeyCode[] keys = sWords[0] == "none" ? noKeys : sWords[0].Split(',').Select(s => Enum.Parse<KeyCode>(s)).ToArray();
                    // A count of zero or less plays no frames.
                    int iFrames = int.Parse(sWords[1]);
                    for (int i = 0; i < iFrames; i++)
                    {
                        Engine.frame(keys);
                    }
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException)
        {
            // Missing words, bad numbers, unknown key names and unregistered scene names or
            // indices land here; other exceptions still propagate.
            Console.WriteLine("unknown command: " + sLine);
        }
        return true;
    }

    /// <summary>
    /// The loaded level, then each active object: name, position, z angle where not 0, sprite and
    /// animator state.
    /// </summary>
    static void show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        foreach (GameObject go in Engine.scene())
        {
            Vector3 v3 = go.transform.position;
            // Invariant culture keeps the decimal point a dot; for example, "spawn_item0 (-4.00,
            // 0.00)".
            string sLine = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00})", go.name, v3.x, v3.y);
            float fAngle = go.transform.rotation.eulerAngles.z;
            // eulerAngles runs from 0 up to 360, so a turn of -90 prints as 270.
            if (fAngle != 0)
            {
                sLine += " z=" + fAngle.ToString("0.#", CultureInfo.InvariantCulture);
            }
            // A SpriteRenderer's sprite wins; the Image is tried when there is no renderer or it
            // has no sprite.
            Sprite spShown = go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite;
            if (spShown != null)
            {
                sLine += " sprite=" + spShown.name;
            }
            // An Animator whose Play was never called has a null state, and the line stays without
            // it.
            string sState = go.GetComponent<Animator>()?.sState;
            if (sState != null)
            {
                sLine += " anim=" + sState;
            }
            Console.WriteLine(sLine);
        }
    }
}
