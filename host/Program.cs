/*
 * Checks the arguments, loads the scene and runs one frame before the first print. Each later line
 * is split on spaces, its arguments are parsed as invariant-culture floats, and the line runs as
 * wait, swipe or tap, after which the texts print again; any other line is echoed and prints
 * nothing more.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Starts the game as Unity would, on the scene named on the command line, then reads commands
// from standard input, one a line, and shows the texts on screen after each.
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || (args[0] != "Game" && args[0] != "Menu"))
        {
            Console.Error.WriteLine("usage: Host Game 1|2 | Host Menu");
            return 1;
        }
        Scenes.nplayer = args.Length > 1 && args[1] == "2" ? 2 : 1;
        Scenes.Load(args[0]);
        // One frame, so each behaviour's Start has run before the texts are first shown.
        Scenes.Wait(1f / Scenes.FramesPerSecond);
        Console.WriteLine(Scenes.Texts());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A word that is not a number becomes NaN, so numeric is false when any argument
            // fails; tap does not check it, since its argument is a name.
            float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
            bool numeric = !numbers.Any(float.IsNaN);
            if (words.Length == 2 && words[0] == "wait" && numeric)
            {
                Scenes.Wait(numbers[0]);
            }
            else if (words.Length == 5 && words[0] == "swipe" && numeric)
            {
                EasyTouch.Swipe(new Vector2(numbers[0], numbers[1]), new Vector2(numbers[2], numbers[3]));
            }
            else if (words.Length <= 2 && words.FirstOrDefault() == "tap")
            {
                // A bare tap, or a name with no active object, touches empty space.
                EasyTouch.Touch(words.Length == 2 ? GameObject.Find(words[1]) : null);
            }
            else
            {
                Console.WriteLine("not a command: " + line);
                continue;
            }
            Console.WriteLine(Scenes.Texts());
        }
        return 0;
    }
}
