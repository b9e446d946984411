/*
 * Reads commands from standard input one line at a time and drives the game through Host after
 * Game.Start runs. Each line is split into a command word and the rest as its argument. The loop
 * ends on quit or at end of input, and both paths call Host.Quit.
 */
using System;
using System.Globalization;
using UnityEngine;

// Runs the game and reads the touch screen as typed commands: wait, tap, hold, show, quit.
public static class Program
{
    public static void Main(string[] args)
    {
        Game.Start();
        Console.WriteLine("commands: wait SECONDS | tap PATH | hold PATH SECONDS | show [PATH] | quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A split count of 2 keeps spaces inside the argument, so "hold Canvas/Button 2" gives
            // "hold" and "Canvas/Button 2". An empty line gives word[0] == "" and falls to the
            // empty case.
            string[] word = line.Trim().Split(' ', 2);
            string arg = word.Length > 1 ? word[1].Trim() : null;
            switch (word[0])
            {
                case "wait":
                    // Without an argument wait defaults to one second. The invariant culture makes
                    // "0.5" parse the same under any locale.
                    if (!float.TryParse(arg ?? "1", NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    {
                        Console.WriteLine("not a number: " + arg);
                        break;
                    }
                    Host.Wait(seconds);
                    Console.WriteLine("ok");
                    break;
                case "tap":
                    Console.WriteLine(Host.Tap(arg) ? "ok" : "not found: " + arg);
                    break;
                case "hold":
                    // The last space separates path from seconds, so "hold A B 2" gives path "A B"
                    // and 2. With no space, cut is -1, so nothing is parsed and Hold is not
                    // called.
                    int cut = arg == null ? -1 : arg.LastIndexOf(' ');
                    float held = 0;
                    if (cut > 0 && !float.TryParse(arg.Substring(cut + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out held))
                        Console.WriteLine("not a number: " + arg.Substring(cut + 1));
                    else
                        Console.WriteLine(cut > 0 && Host.Hold(arg.Substring(0, cut), held) ? "ok" : "not found: " + arg);
                    break;
                case "show":
                    foreach (string text in Host.Show(arg)) Console.WriteLine(text);
                    break;
                case "quit":
                    Host.Quit();
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + word[0]);
                    break;
            }
        }
        Host.Quit();
    }
}
