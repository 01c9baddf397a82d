/*
 * Runs the game from typed lines. Main builds the scene through FrameDriver, plays 0.05 s and
 * prints the screen, then passes each input line to Do. Do turns a line into a touch on a
 * reachable object: a named button from Scene.Buttons, the lowest tile for tap and hold, or a song
 * or link entry chosen by its number. It then plays frames and prints the screen again. Shown and
 * Reachable walk the parent chain through Above, so any Canvas or CanvasGroup on an ancestor can
 * hide an object or block its touches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: gives the scene to the frame driver, turns each typed command into the
// touch that the scene's button passes on, and prints what the screen shows.
public static class Program
{
    const string Commands = "Commands: wait S, tap, hold S, restart, songs, song N, settings, close, link N, update, later";

    public static void Main()
    {
        Start(Scene.Build);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    public static void Start(Action build)
    {
        FrameDriver.Load(build);
        FrameDriver.Play(0.05f);
        Show();
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words[0];
        float number = 0;
        // The number counts only when there are exactly two words and the second parses as an
        // invariant-culture float, so "wait 1,5" or "wait 1 2" print the command list.
        bool numbered = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        // A button name works only as a lone word. An unreachable button is skipped, but frames
        // still play and the screen is still printed.
        if (words.Length == 1 && Scene.Buttons.TryGetValue(command, out var button))
        {
            if (Reachable(button.button))
            {
                button.press();
            }
        }
        else if (command == "tap" && words.Length == 1)
        {
            // With no reachable tile nothing is touched, yet 0.05 s still plays.
            Lowest(false)?.IsjunkimeMygtuka();
        }
        else if (command == "hold" && numbered)
        {
            // Hold starts on the lowest reachable long tile, plays the held seconds, ends the
            // hold, and taps the tile only if it is still reachable. For example, "hold 0.5" plays
            // Math.Round(0.5 * 60) = 30 frames between start and end.
            Debeselisvienas tile = Lowest(true);
            tile?.PradekimeIlgaPlyta();
            FrameDriver.Play(number);
            tile?.BaikimeIlgaPlyta();
            if (tile != null && Reachable(tile.gameObject))
            {
                tile.IsjunkimeMygtuka();
            }
        }
        else if (command == "song" && numbered)
        {
            // Only the first reachable entry whose zeId equals the number gets the touch.
            All<BatonoKurShopescriptas>().FirstOrDefault(song => song.zeId == number && Reachable(song.gameObject))?.PasirinkDainuzele();
        }
        else if (command == "link" && numbered)
        {
            // Links that lie on top of each other: the one drawn last takes the touch.
            All<NustatymuygtukuScriptas>().LastOrDefault(link => link.GetComponent<RectTransform>().anchoredPosition.y == -90 - 60 * number && Reachable(link.gameObject))?.PasirinkBatonas();
        }
        else if (command != "wait" || !numbered)
        {
            Console.WriteLine(Commands);
            return;
        }
        // Every command except wait plays Math.Round(0.05 * 60) = 3 frames, so the touch's effects
        // appear in the printout.
        FrameDriver.Play(command == "wait" ? number : 0.05f);
        Show();
    }

    static Debeselisvienas Lowest(bool isLong)
    {
        // Lowest means smallest world y. isLong false accepts any tile; true accepts only long
        // ones.
        return All<Debeselisvienas>().Where(tile => (tile.ArSiPlytaYraIlga || !isLong) && Reachable(tile.gameObject)).OrderBy(tile => tile.transform.position.y).FirstOrDefault();
    }

    static IEnumerable<T> All<T>()
    {
        // ToList takes a snapshot of the scene, so objects added later are not in the returned
        // sequence.
        return FrameDriver.Scene.Select(thing => thing.GetComponent<T>()).Where(part => part != null).ToList();
    }

    static void Show()
    {
        Console.WriteLine("--");
        foreach (Text text in All<Text>().Where(text => text.enabled && !string.IsNullOrWhiteSpace(text.text) && Shown(text.gameObject)))
        {
            Console.WriteLine(text.gameObject.name + ": " + text.text);
        }
    }

    // Active, and under no disabled Canvas.
    static bool Shown(GameObject thing)
    {
        // The ?. gives null when there is no Canvas, and null == false is false, so only a Canvas
        // that is present and disabled hides the object.
        return thing.activeInHierarchy && !Above(thing).Any(above => above.GetComponent<Canvas>()?.enabled == false);
    }

    // What a touch reaches: shown, under no CanvasGroup that blocks raycasts, and its Image and
    // Button taking touches.
    static bool Reachable(GameObject thing)
    {
        // Objects with no Image or Button pass. Only a present component with raycastTarget or
        // interactable set to false blocks the touch.
        return Shown(thing) && !Above(thing).Any(above => above.GetComponent<CanvasGroup>()?.blocksRaycasts == false)
            && thing.GetComponent<Image>()?.raycastTarget != false && thing.GetComponent<Button>()?.interactable != false;
    }

    static IEnumerable<Transform> Above(GameObject thing)
    {
        // The walk starts at the object itself, so its own Canvas or CanvasGroup counts as well.
        for (Transform above = thing.transform; above != null; above = above.parent)
        {
            yield return above;
        }
    }
}
