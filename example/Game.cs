// The example plays the Unity engine's part: it keeps the scene list, builds a scene's objects in
// code, runs frames of 1/50 s and passes on typed commands, one a line:
//   wait SECONDS | click NAME | key Escape | slide NAME VALUE | look
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public static void Main(string[] args)
    {
        // With no argument the save folder is WaveFighter under the user's local application data;
        // passing a folder lets a run start from another or an empty save.
        Boot(args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WaveFighter"));
        string line;
        // Reads one command a line until input ends or a script calls Application.Quit, which sets
        // Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>Starts afresh with the save in saveFolder: scene 0 loads.</summary>
    public static void Boot(string saveFolder)
    {
        Application.persistentDataPath = saveFolder;
        // Clear unmarks kept objects, so the Load below destroys every root object, and it resets
        // timeScale and quit; this lets Boot be called again to restart from the save.
        Engine.Clear();
        Engine.scenes.Clear();
        // The order fixes the indexes: Main is scene 0 and Level scene 1, as Application.LoadLevel
        // and loadedLevel count them.
        Engine.scenes.Add(("Main", Scenes.BuildMain));
        Engine.scenes.Add(("Level", Scenes.BuildLevel));
        Engine.Load(0);
    }

    public static void Command(string line)
    {
        // An empty or blank line gives no words, so FirstOrDefault is null and the help line
        // prints.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // Run rounds the seconds to whole 0.02 s frames, so wait 1 runs 50 frames;
                // invariant culture makes the decimal point a dot in any locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "click":
                var button = Find<Button>(words[1]);
                if (button == null)
                    Console.WriteLine("no button " + words[1] + " here");
                else if (!button.interactable)
                    Console.WriteLine(words[1] + " is greyed out");
                else
                    button.OnPointerClick();
                break;
            case "key":
                // The key counts as down only during the next frame: Step moves it into Input and
                // starts an empty set.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "slide":
                var slider = Find<Slider>(words[1]);
                if (slider == null)
                    Console.WriteLine("no slider " + words[1] + " here");
                else
                    slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "look":
                Console.WriteLine("scene " + Engine.scenes[Application.loadedLevel].name);
                foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
                    Console.WriteLine("  " + text.name + ": " + text.text);
                foreach (var b in UnityEngine.Object.FindObjectsOfType<Button>())
                    Console.WriteLine("  [" + b.name + "]" + (b.interactable ? "" : " greyed out"));
                foreach (var image in UnityEngine.Object.FindObjectsOfType<Image>())
                    Console.WriteLine("  " + image.name + " bar " + Number(image.fillAmount));
                foreach (var shown in UnityEngine.Object.FindObjectsOfType<Renderer>())
                    Console.WriteLine("  " + shown.name + " shown" + (shown.sharedMaterial == null ? "" : " in " + shown.sharedMaterial.name + " offset " + Number(shown.sharedMaterial.mainTextureOffset.x)));
                foreach (var anim in UnityEngine.Object.FindObjectsOfType<Animator>())
                {
                    // Only parameters that read true are listed, so a trigger shows until a script
                    // takes it.
                    var set = anim.parameters.Where(p => anim.GetBool(p.name)).Select(p => p.name).ToList();
                    if (set.Count > 0)
                        Console.WriteLine("  " + anim.name + " animator: " + string.Join(", ", set));
                }
                break;
            default:
                Console.WriteLine("commands: wait SECONDS, click NAME, key Escape, slide NAME VALUE, look");
                break;
        }
    }

    /// <summary>
    /// Two decimals with a dot, so 0.5 prints as 0.50.
    /// </summary>
    static string Number(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

    /// <summary>
    /// The first component of type T whose object has exactly this name; null when none has.
    /// </summary>
    public static T Find<T>(string name) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name);
}
