// The host: what Unity's player, scene files and touch screen do for the game. It turns typed
// commands into button presses, toggles, slider drags, gamepad buttons and waiting, and prints the
// screen. No game logic lives here.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The scene's UI script, whose public methods the buttons call.</summary>
    public static MonoBehaviour ui;
    /// <summary>The scene's on-screen jump control, if it has one.</summary>
    public static touchcontrolScript touch;

    // Each toggle's handler as the scenes wire it, and the group it belongs to.
    static readonly string[][] toggles =
    {
        new[] { "gamesound", "gameSoundToggle", "" },
        new[] { "bgmusic", "bgmusicToggle", "" },
        new[] { "AutoAttack", "AutoAttackToggle", "1", "attack" },
        new[] { "ManualAttack", "AutoAttackToggle", "2", "attack" },
        new[] { "simple", "gameQuality", "1", "quality" },
        new[] { "good", "gameQuality", "2", "quality" },
        new[] { "fantastic", "gameQuality", "3", "quality" },
    };

    public static void Register()
    {
        Engine.AddScene("MainMenu", Scenes.MainMenu);
        Engine.AddScene("Upgrade", Scenes.Upgrade);
        Engine.AddScene("GameplayRacing", () => Scenes.Gameplay(2));
        Engine.AddScene("GameplayHunting", () => Scenes.Gameplay(3));
        Engine.AddScene("GameplayHuntingRace", () => Scenes.Gameplay(4));
    }

    /// <summary>Runs one command line; every command but wait and show is followed by one frame.</summary>
    public static void Execute(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return;
            case "show":
                Show(output);
                return;
            case "press":
                Engine.PressButton(arg);
                break;
            case "release":
                Engine.ReleaseButton(arg);
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                break;
            case "jump":
                if (touch)
                {
                    touch.JumpNow();
                }
                break;
            case "toggle":
                Toggle(arg, output);
                break;
            case "slide":
                Field<Slider>(arg).value = float.Parse(words[2], CultureInfo.InvariantCulture);
                Call("ChangeSenstivity", null, output);
                break;
            default:
                Call(words[0], arg, output);
                break;
        }
        Engine.Frame();
    }

    static T Field<T>(string name) where T : class
    {
        FieldInfo f = ui == null ? null : ui.GetType().GetField(name);
        return f?.GetValue(ui) as T;
    }

    static void Toggle(string name, TextWriter output)
    {
        string[] wiring = toggles.FirstOrDefault(t => t[0] == name);
        Toggle toggle = Field<Toggle>(name);
        if (wiring == null || toggle == null)
        {
            output.WriteLine("no toggle " + name);
            return;
        }
        if (wiring.Length > 3)
        {
            // A toggle of a group turns on and turns the others of its group off.
            foreach (string[] other in toggles.Where(t => t.Length > 3 && t[3] == wiring[3]))
            {
                Field<Toggle>(other[0]).isOn = false;
            }
            toggle.isOn = true;
        }
        else
        {
            toggle.isOn = !toggle.isOn;
        }
        Call(wiring[1], wiring[2] == "" ? null : wiring[2], output);
    }

    static void Call(string method, string arg, TextWriter output)
    {
        MethodInfo m = ui?.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
        if (m == null)
        {
            output.WriteLine("no button " + method + (arg == null ? "" : " " + arg));
            return;
        }
        object[] args = arg == null ? null : new[] { m.GetParameters()[0].ParameterType == typeof(int) ? (object)int.Parse(arg) : arg };
        try
        {
            m.Invoke(ui, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }

    /// <summary>Prints what is on the screen: the active UI objects, with their words, toggles and sliders.</summary>
    public static void Show(TextWriter output)
    {
        output.WriteLine("Scene " + Application.loadedLevel + " " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas)
        {
            for (int i = 0; i < canvas.transform.childCount; i++)
            {
                ShowObject(canvas.transform.GetChild(i), "  ", output);
            }
        }
        output.WriteLine("TotalCoins " + PlayerPrefs.GetInt("TotalCoins") + ", TotalScore " + PlayerPrefs.GetInt("TotalScore"));
    }

    static void ShowObject(Transform t, string indent, TextWriter output)
    {
        // Panels parked below the screen by their slide are out of sight.
        if (!t.gameObject.activeSelf || t.position.y <= -500)
        {
            return;
        }
        string line = indent + t.gameObject.name;
        Text text = t.GetComponent<Text>();
        Toggle toggle = t.GetComponent<Toggle>();
        Slider slider = t.GetComponent<Slider>();
        Button button = t.GetComponent<Button>();
        if (text != null)
        {
            line += ": \"" + text.text + "\"";
        }
        if (toggle != null)
        {
            line += toggle.isOn ? " [on]" : " [off]";
        }
        if (slider != null)
        {
            line += " " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
        }
        if (button != null && !button.interactable)
        {
            line += " (disabled)";
        }
        output.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            ShowObject(t.GetChild(i), indent + "  ", output);
        }
    }
}
