// The console host: it does the engine's part for the scripts in src/, starting the editor scene,
// running 30 frames a second and turning each typed line into key presses, typing and clicks.
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Start must run before the first command so that scene 0 exists; ReadLine gives null at the
    /// end of input, which ends the loop.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        // The position in this array is the index that Load and SceneManager.LoadScene take: 0 is
        // the editor and 1 is the board.
        Engine.scenes = new Action[] { Scenes.Editor, Scenes.Board };
        Engine.Load(0);
        // This one frame runs Start and then Update on the editor's scripts, so the first command
        // meets a started scene.
        Engine.Frame();
    }

    // Runs one command: press KEY, type NAME TEXT, click NAME, wait SECONDS or show.
    public static void Command(string line)
    {
        // Splitting into at most three pieces keeps the rest of the line whole, so "type question
        // Name a fruit" gives the name question and the text Name a fruit.
        string[] words = line.Trim().Split(' ', 3);
        string name = words.Length > 1 ? words[1] : "";
        switch(words[0])
        {
            case "press":
                // An unknown key name is ignored; a known one is down for just the next frame.
                if(Enum.TryParse(name, out KeyCode key))
                {
                    Engine.Press(key);
                    Engine.Frame();
                }
                break;
            case "type":
                TMP_InputField field = Engine.objects.Find(o => o.name == name)?.GetComponent<TMP_InputField>();
                if(field != null)
                {
                    field.text = words.Length > 2 ? words[2] : "";
                }
                break;
            case "click":
                Scenes.Click(name);
                break;
            case "wait":
                double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds);
                // Runs one frame fewer than seconds divided by Time.deltaTime, because the loop
                // below always adds one: wait 2 gives 59 frames here plus that one, 60 in all. A
                // number that fails to parse leaves seconds at 0, so only the last frame runs.
                for(int i = 1; i < Math.Round(seconds / Time.deltaTime); i++)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                break;
            default:
                Console.WriteLine("commands: press KEY, type NAME TEXT, click NAME, wait SECONDS, show");
                break;
        }
        // A scene that this command loads gets its first frame before the next command.
        while(Engine.Frame())
        {
        }
        if(words[0] == "show")
        {
            Show();
        }
    }

    static void Show()
    {
        foreach(GameObject o in Engine.objects)
        {
            TMP_InputField field = o.GetComponent<TMP_InputField>();
            TMP_Text text = o.GetComponent<TMP_Text>();
            if(field != null)
            {
                // An empty field prints its placeholder's text instead.
                string shown = field.text != "" ? field.text : field.placeholder.GetComponent<TMP_Text>().text;
                Console.WriteLine(o.name + ": " + shown + Tint(field.textComponent.color));
            }
            else if(text != null && o.parent?.GetComponent<TMP_InputField>() == null)
            {
                // Text inside an input field, that is its placeholder and text children, is
                // skipped because the field's own line covers it.
                Console.WriteLine(o.name + ": " + text.text + Tint(text.color));
            }
            else if(o.GetComponent<buttonFade>() != null)
            {
                Console.WriteLine(o.name + ": _Fade " + Number(o.GetComponent<Image>().material.GetFloat("_Fade")));
            }
            else if(o.GetComponent<Animator>() != null)
            {
                Console.WriteLine(o.name + ": Xs " + Number(o.GetComponent<Animator>().GetFloat("Xs")));
            }
        }
    }

    static string Tint(Color color)
    {
        // White prints nothing, and other colours print red, green and blue, as in " (1,0.3,0.3)";
        // alpha is not printed, but Equals still compares it.
        return color.Equals(Color.white) ? "" : " (" + Number(color.r) + "," + Number(color.g) + "," + Number(color.b) + ")";
    }

    static string Number(float value)
    {
        // At most two decimals, with a point in any locale: 0.866 prints as 0.87 and 40 prints as
        // 40.
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
