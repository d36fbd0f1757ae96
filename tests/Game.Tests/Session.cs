using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the Player on its own PlayerPrefs file, fed commands as a person types them.
public sealed class Session : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");
    StringWriter output;
    Player player;

    public Session(params string[] prefsLines)
    {
        if (prefsLines.Length > 0)
            File.WriteAllLines(prefs, prefsLines);
        Restart();
    }

    // the Player started again on the same saves
    public void Restart()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        output = new StringWriter();
        player = new Player(output);
        player.Start();
        UnityEngine.Random.InitState(7);
    }

    public bool Running => player.Running;

    // runs the commands and gives back what they printed
    public string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
            player.Execute(command);
        return output.ToString().Substring(from);
    }

    public static Session InMenu(string language = "eng", params string[] prefsLines)
    {
        Session s = new Session(prefsLines.Append("string\tDZPLanguage\t" + language).ToArray());
        s.Do("wait 8");
        return s;
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
