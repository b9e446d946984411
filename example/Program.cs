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
            string[] word = line.Trim().Split(' ', 2);
            string arg = word.Length > 1 ? word[1].Trim() : null;
            switch (word[0])
            {
                case "wait":
                    Host.Wait(float.Parse(arg ?? "1", CultureInfo.InvariantCulture));
                    Console.WriteLine("ok");
                    break;
                case "tap":
                    Console.WriteLine(Host.Tap(arg) ? "ok" : "not found: " + arg);
                    break;
                case "hold":
                    int cut = arg == null ? -1 : arg.LastIndexOf(' ');
                    Console.WriteLine(cut > 0 && Host.Hold(arg.Substring(0, cut), float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture)) ? "ok" : "not found: " + arg);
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
