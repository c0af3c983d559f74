// Plays the Unity editor's and player's part: starts the game, then runs frames at 30 a second
// and types the touches, clicks and keys read from standard input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No overview here; see individual methods.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Any first argument other than IPhonePlayer, or none at all, runs the game as Android.
        // The platform also decides which SocialManager subclass gets built.
        var platform = args.Length > 0 && args[0] == "IPhonePlayer" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
        // The second argument must be exactly joystick to get the virtual joystick controller. The
        // third names the PlayerPrefs file, which is playerprefs.txt when it is absent.
        Scenes.Start(platform, args.Length > 1 && args[1] == "joystick", args.Length > 2 ? args[2] : "playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Each command is echoed before its output, so a transcript shows which output came
            // from which input line.
            Console.WriteLine("> " + line);
            if (!Run(words)) Console.WriteLine("unknown command: " + line);
        }
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>Runs one command; false when it is not known or its arguments are wrong.</summary>
    public static bool Run(string[] words)
    {
        // Commands match on name plus argument count, so "touch 100 200" becomes touch/2 and is
        // reported as unknown.
        switch (words[0] + "/" + (words.Length - 1))
        {
            case "frames/1":
                // The count is parsed as a float and truncated, so "frames 2.9" runs 2 frames.
                Frames((int)Number(words[1]));
                return true;
            case "touch/3":
                // The finger rests at screen pixel (x, y) for the given number of frames. One more
                // frame runs with it lifted, so the release is seen.
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0f);
                Input.touching = true;
                Frames((int)Number(words[3]));
                Input.touching = false;
                Frames(1);
                return true;
            case "click/1":
                var button = GameObject.Find(words[1]);
                // A missing or buttonless object is only reported; the command still counts as
                // known.
                if (button == null || button.GetComponent<Button>() == null) Console.WriteLine("no active button " + words[1]);
                else button.GetComponent<Button>().onClick.Invoke();
                return true;
            case "scroll/1":
                var contents = GameObject.Find("Contents").transform;
                // Only x changes, and no frame runs. Contents is the carousel's content view that
                // BuildGameScene sizes.
                contents.localPosition = new Vector3(Number(words[1]), contents.localPosition.y, contents.localPosition.z);
                return true;
            case "back/0":
                // Escape is the key Android's back button reports. It is released for exactly one
                // frame and then cleared.
                Input.keyUp = KeyCode.Escape;
                Frames(1);
                Input.keyUp = KeyCode.None;
                return true;
            case "show/0":
                foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
                {
                    var text = go.GetComponent<Text>();
                    // Newlines are flattened so each object prints on one line. Objects without a
                    // RectTransform also print their world position.
                    Console.WriteLine(go.name + (text != null ? " \"" + text.text.Replace("\n", " ") + "\"" : "")
                        + (go.transform is RectTransform ? "" : " " + go.transform.position));
                }
                return true;
        }
        return false;
    }
}
