/*
 * Reads commands one per line until the input ends or a line reads quit, and turns each one into
 * stub-host input plus a number of frames to run. After each accepted command it prints a one-line
 * summary of the scene. Main resets the host and loads scene 0 before the first command, and sends
 * the quit messages after the last one. The tests call Start and Run the same way, but with their
 * own prefs file.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityStub;

/// <summary>
/// Does the engine's part: registers and loads scene 0, then runs frames from commands read one a line on standard
/// input, printing after each what the screen shows. The scripts' own logs go to standard error.
/// </summary>
public static class Program
{
    /// <summary>
    /// Kept in ShowResult's order (Failed, Skipped, Finished), so a word's index casts straight to
    /// the enum.
    /// </summary>
    static readonly string[] viewerResults = { "failed", "skipped", "finished" };

    public static void Main()
    {
        Host.Reset();
        Start();
        string line;
        // Trim lets " quit " end the loop too; a rejected line prints no screen.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Run(line)) { Console.WriteLine(Screen()); }
        }
        Host.Quit();
    }

    public static void Start()
    {
        Host.RegisterScene(0, Scene0.Build);
        Host.LoadScene(0);
    }

    static bool Numbers(string[] words, out float[] numbers)
    {
        numbers = new float[words.Length];
        for (int i = 0; i < words.Length; i++)
        {
            // Invariant culture keeps "1.5" a number whatever the machine's locale; the first word
            // that fails to parse rejects the whole command.
            if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i])) { return false; }
        }
        return true;
    }

    /// <summary>Runs one command; false, said on standard error, for an unknown or malformed line.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] n;
        // Every accepted command runs one frame, except frames N, which runs exactly N frames, so
        // frames 0 runs none.
        int frames = 1;
        switch (w.FirstOrDefault())
        {
            // Two numbers put one finger down and four put two, e.g. touch 252 672 828 672; either
            // way they replace whatever fingers were down.
            case "touch" when (w.Length == 3 || w.Length == 5) && Numbers(w[1..], out n):
                Host.touches.Clear();
                for (int i = 0; i < n.Length; i += 2) { Host.touches.Add(new Vector2(n[i], n[i + 1])); }
                break;
            case "release" when w.Length == 1:
                Host.touches.Clear();
                break;
            case "frames" when w.Length == 2 && int.TryParse(w[1], out frames) && frames >= 0:
                break;
            case "space" when w.Length == 1 || (w.Length == 2 && viewerResults.Contains(w[1])):
                Host.keyUp = KeyCode.Space;
                // A bare space counts as failed, index 0.
                Host.viewerResult = (ShowResult)Array.IndexOf(viewerResults, w.Length == 2 ? w[1] : "failed");
                break;
            case "next" when w.Length == 1: Scene0.shop.addToCount(1); break;
            case "prev" when w.Length == 1: Scene0.shop.addToCount(-1); break;
            case "buy" when w.Length == 1: Scene0.shop.buyItem(); break;
            case "equip" when w.Length == 1: Scene0.shop.equipItem(); break;
            case "click" when w.Length == 3 && Numbers(w[1..], out n):
                Host.click = new Vector2(n[0], n[1]);
                break;
            default:
                Console.Error.WriteLine("skipped, not a command: " + line);
                return false;
        }
        for (int i = 0; i < frames; i++) { Host.Frame(); }
        return true;
    }

    public static string Screen()
    {
        // A shop window with no sprite prints as nothing, while a head with no hair sprite prints
        // none.
        dumbbell bar = Scene0.bar;
        shopManager shop = Scene0.shop;
        return $"reps {bar.UIText.text} lift {bar.liftText.text} | coins {Scene0.ui.coins.text}"
            + $" | gameover {(Scene0.ui.gameoverScreen.activeSelf ? "shown" : "hidden")}"
            + $" | shop {shop.window.sprite?.name} \"{shop.buyText.text}\" coins {shop.coinText.text}"
            + $" | hair {shop.hair.hair.sprite?.name ?? "none"}"
            + $" | hands {gameManager.GM.left.transform.position} {gameManager.GM.right.transform.position} bar {bar.transform.position}";
    }
}
