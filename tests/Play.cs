using System;
using System.IO;
using UnityEngine;

// Starts the game the way the example does, on a save folder of the test's own.
static class Play
{
    public static void NewGame()
    {
        // A new GUID folder for each game keeps saves from earlier tests out of the new game.
        Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "supermarket-test-" + Guid.NewGuid().ToString("N"));
        Game.Start();
    }

    // Saves and quits, then starts again on the same save.
    public static void Restart()
    {
        Host.Quit();
        Game.Start();
    }

    // A player past the tutorial (step 34), on a fresh save.
    public static void PastTutorial()
    {
        NewGame();
        Teach.Instance.CurTeachStatus = 34;
        // This is written before Restart so that the step is in the save the restart loads.
        GameData.Instance.WriteTeachStatus();
        Restart();
    }
}
