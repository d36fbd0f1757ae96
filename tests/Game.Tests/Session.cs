using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the Player on its own PlayerPrefs file, fed commands as a person types them.
public sealed class Session : IDisposable
{
    /// <summary>
    /// Each session gets its own saves file so tests never see one another's saves.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");
    StringWriter output;
    Player player;

    public Session(params string[] prefsLines)
    {
        // With no lines no file is written, so the Player starts without saves.
        if (prefsLines.Length > 0)
            File.WriteAllLines(prefs, prefsLines);
        Restart();
    }

    // the Player started again on the same saves
    public void Restart()
    {
        // The variable is process-wide, so tests run one at a time; it is set before each new
        // Player.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        output = new StringWriter();
        player = new Player(output);
        player.Start();
        // Seeding after Start makes the random bug behaviour repeat from run to run.
        UnityEngine.Random.InitState(7);
    }

    public bool Running => player.Running;

    // runs the commands and gives back what they printed
    public string Do(params string[] commands)
    {
        // Only what these commands print is returned.
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
            player.Execute(command);
        return output.ToString().Substring(from);
    }

    // the lines of show that hold the text
    public string[] Show(string text)
    {
        // Show prints more than the requested object, so only lines holding the text are kept.
        return Do("show " + text).Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => l.Contains(text)).ToArray();
    }

    // the number that a shown text mesh holds
    public int Number(string name)
    {
        string line = Show(name)[0];
        // The line must hold a text field with a whole number; "DZ" or a missing text throws here.
        return int.Parse(line.Substring(line.IndexOf("text \"") + 6).TrimEnd('"'));
    }

    /// <summary>
    /// Four clicks solve level 0 and count as four moves.
    /// </summary>
    public static readonly string[] Level0Solved =
    {
        "click 3.2 6.4", "wait 0.3", "click 3.2 6.4", "wait 0.3", "click 3.2 6.4", "wait 0.3", "click 3.2 0", "wait 0.3",
    };

    public static Session InMenu(string language = "eng", params string[] prefsLines)
    {
        // The language goes after the caller's lines; ten seconds reach the menu.
        Session s = new Session(prefsLines.Append("string\tDZPLanguage\t" + language).ToArray());
        s.Do("wait 10");
        return s;
    }

    public void Dispose()
    {
        // File.Delete does not throw when no file was written.
        File.Delete(prefs);
    }
}
