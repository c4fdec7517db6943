// The player's hands and eyes: one typed command a call (see the README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static class Commands
{
    /// <summary>
    /// Splits the line at its first space into a verb and the rest. For "slide Volume 0.5", rest is
    /// "Volume 0.5" and pair is "Volume" and "0.5". Numbers are read with the invariant culture, so
    /// the decimal mark is always ".".
    /// </summary>
    public static void Execute(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        string[] pair = rest.Split(' ', 2);
        switch (words.FirstOrDefault())
        {
            // A blank or all-space line leaves no words, so FirstOrDefault gives null and nothing
            // runs, not even a frame.
            case null:
                break;
            case "click":
                // Control prints why and returns null when nothing matches, so a missing button is
                // skipped instead of throwing.
                Control<Button>(rest)?.onClick.Invoke();
                break;
            case "slide":
                var slider = Control<Slider>(pair[0]);
                if (slider != null)
                {
                    slider.value = float.Parse(pair[1], CultureInfo.InvariantCulture);
                }
                break;
            case "toggle":
                var toggle = Control<Toggle>(rest);
                if (toggle != null)
                {
                    // Flipping isOn always changes the value, so the toggle's onValueChanged
                    // listeners run once, as a tap would.
                    toggle.isOn = !toggle.isOn;
                }
                break;
            case "key":
                Host.Press(rest);
                break;
            case "wait":
                Host.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "hit":
                Host.Hit(pair[0], pair[1]);
                break;
            case "bump":
                Host.Bump(pair[0], pair[1]);
                break;
            case "show":
                Show(rest);
                break;
            default:
                Console.WriteLine("Unknown command: " + line.Trim());
                break;
        }
    }

    /// <summary>
    /// Host.Find matches only active objects, so a control on a hidden panel gets the same message
    /// as one that does not exist.
    /// </summary>
    static T Control<T>(string name) where T : Component
    {
        var control = Host.Find(name)?.GetComponent<T>();
        if (control == null)
        {
            Console.WriteLine("No active " + typeof(T).Name + " named " + name);
        }
        return control;
    }

    static void Show(string name)
    {
        if (name == "")
        {
            Console.WriteLine("Scene: " + Host.SceneName);
            foreach (var o in Host.Objects().Where(o => o.activeInHierarchy))
            {
                var text = o.GetComponent<Text>();
                if (text != null && text.enabled)
                {
                    Console.WriteLine(Path(o) + ": " + text.text.Replace("\n", " "));
                }
                Value(o, Path(o) + " = ");
            }
            return;
        }
        // Unlike Control, this search includes inactive objects, so a hidden panel can still be
        // inspected. The first match in parents-first order wins.
        var found = Host.Objects().FirstOrDefault(o => o.name == name);
        if (found == null)
        {
            Console.WriteLine("No object named " + name);
            return;
        }
        Console.Write(name + (found.activeInHierarchy ? " (shown)" : " (hidden)"));
        var label = found.GetComponentInChildren<Text>();
        var mesh = found.GetComponentInChildren<TextMesh>();
        // The label is the first Text on this object or its active children, else a TextMesh, else
        // nothing. Line breaks in a Text are turned into spaces so the report stays on one line.
        Console.WriteLine(label != null ? ": " + label.text.Replace("\n", " ") : mesh != null ? ": " + mesh.text : "");
        Value(found, name + " = ");
    }

    static void Value(GameObject o, string prefix)
    {
        if (o.GetComponent<Slider>() != null)
        {
            Console.WriteLine(prefix + o.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
        }
        if (o.GetComponent<Toggle>() != null)
        {
            Console.WriteLine(prefix + o.GetComponent<Toggle>().isOn);
        }
    }

    /// <summary>
    /// Builds the path from the root down, e.g. "SelectWeapons/BuyWeaponText/CoinIcon".
    /// </summary>
    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
}
