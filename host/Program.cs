// The start program: does the host's part that the engine would do. It registers the scene
// builders, starts at the logo, and plays the frame loop only while a typed `wait` command lets
// game time pass. Every log line, scene load and change of a UI text is printed with the game time.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

class Program
{
    static void Main()
    {
        Scenes.Register();
        Engine.Output += line => Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "  " + line);
        SceneManager.LoadScene("logo");
        Engine.Frame();
        Console.WriteLine("commands: wait SECONDS | a d w s j k esc [SECONDS] | play upgrade money delet ok | retry back stop resume sound delect | pet rush | fast slow [SECONDS] | load SCENE | quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            float seconds = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float given) ? given : 0.1f;
            if (words[0] == "quit") break;
            if (!Command(words[0], words.Length > 1 ? words[1] : null, seconds)) Console.WriteLine("? " + line);
        }
    }

    static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.step); i++) Engine.Frame();
    }

    /// <summary>The script of the button with that name, if it is on screen.</summary>
    static T Button<T>() where T : Component
    {
        T button = UnityEngine.Object.FindObjectOfType<T>();
        if (!button) Console.WriteLine("(that button is not on screen)");
        return button;
    }

    /// <summary>Presses a hold button, keeps it down for the seconds and lets it go.</summary>
    static void Hold<T>(T button, float seconds) where T : IPointerDownHandler, IPointerUpHandler
    {
        button?.OnPointerDown(new PointerEventData());
        Wait(seconds);
        button?.OnPointerUp(new PointerEventData());
    }

    static bool Command(string name, string argument, float seconds)
    {
        switch (name)
        {
            case "wait": Wait(seconds); return true;
            case "load": SceneManager.LoadScene(argument); break;
            case "a": case "d": case "w": case "s": case "j": case "k": case "esc":
                KeyCode key = name == "esc" ? KeyCode.Escape : Enum.Parse<KeyCode>(name.ToUpperInvariant());
                Input.Set(key, true);
                Wait(seconds);
                Input.Set(key, false);
                break;
            case "play": Button<main00>()?.play(); break;
            case "upgrade": Button<main00>()?.upgrade(); break;
            case "money": Button<main00>()?.money(); break;
            case "delet": Button<main00>()?.delet(); break;
            case "ok": Button<main00>()?.ok(); break;
            case "retry": Button<overUI>()?.retry(); break;
            case "back": Button<overUI>()?.back(); break;
            case "stop": Button<overUI>()?.stop(); break;
            case "resume": Button<overUI>()?.resume(); break;
            case "sound": Button<overUI>()?.sound(); break;
            case "delect": Button<overUI>()?.delect(); break;
            case "pet":
                createAI spawner = UnityEngine.Object.FindObjectOfType<createAI>();
                if (spawner && spawner.buttonPet.activeInHierarchy) spawner.button_pet();
                else Console.WriteLine("(that button is not on screen)");
                break;
            case "rush": Button<Button_rush>()?.OnPointerDown(new PointerEventData()); break;
            case "fast": Hold(Button<buttonFast>(), seconds); break;
            case "slow": Hold(Button<buttonSlow>(), seconds); break;
            default: return false;
        }
        Engine.Frame();
        return true;
    }
}
