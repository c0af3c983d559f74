using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// The engine stand-in and the game's singletons are static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does and types its commands.</summary>
static class Play
{
    public const string SaveKey = "com.alrirex.floodingchicken";

    /// <summary>A fresh install, or one holding the given save.</summary>
    public static string Install(string save = null)
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        if (save != null) PlayerPrefs.SetString(SaveKey, save);
        Reopen();
        return PlayerPrefs.file;
    }

    /// <summary>As after the app was closed: the managers load again from the saved preferences.</summary>
    public static void Reopen()
    {
        foreach (var type in new[] { typeof(GameDataManager), typeof(SocialManager) })
            type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Social.Active = new LocalPlatform();
        Time.timeScale = 1f;
        PlayerPrefs.file = PlayerPrefs.file;
    }

    public static void Boot(RuntimePlatform platform = RuntimePlatform.Android, bool joystick = false, string save = null, int frames = 40)
    {
        Scenes.Start(platform, joystick, Install(save));
        Run("frames " + frames);
    }

    /// <summary>Runs the commands and returns what the game printed.</summary>
    public static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands) Assert.True(Program.Run(command.Split(' ')), command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static string Text(string display) { return Find(display).GetComponent<TextDisplay>().textA.text; }

    /// <summary>A touch held on the screen point of a board position.</summary>
    public static void TouchAt(float x, float z, int frames)
    {
        var point = Camera.main.WorldToScreenPoint(new Vector3(x, 0f, z));
        Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "touch {0} {1} {2}", point.x, point.y, frames));
    }

    /// <summary>Ends the round: a chick hatches where the player stands.</summary>
    public static void Die()
    {
        Game.GetInstance().unitSpawner.SpawnUnit(Unit.Chick, Game.GetInstance().LocalPlayer.transform.position, Quaternion.identity);
        Run("frames 3");
    }

    public static int Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
}
