/*
 * Turns one text command at a time into an engine host action. The first word picks the action,
 * and the remaining words name an object that Act looks up before acting. Text after # is dropped,
 * and blank lines do nothing. A bad number or a missing word raises FormatException or
 * IndexOutOfRangeException, which Do reports as "not a command". Failed lookups and missing
 * components are printed rather than thrown.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The player's commands, one a line; each runs the frames it takes. See README for the list.
public static class Player
{
    public static void Do(string line)
    {
        // Exceptions of any other kind propagate to the caller.
        try
        {
            Run(line);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("not a command: " + line);
        }
    }

    static void Run(string line)
    {
        // Empty entries are dropped, so "click  Lesson  0 # go" gives click, Lesson, 0, and rest
        // becomes "Lesson 0" with single spaces.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click":
            case "right":
                Act(rest, go => EngineHost.Click(go, words[0] == "right"));
                break;
            case "hover":
            case "leave":
                Act(rest, go => EngineHost.Hover(go, words[0] == "hover"));
                break;
            case "drag":
                Drag(words.Skip(1).ToArray());
                break;
            case "type":
                // Only the second word is the name, and the words after it are the text. A missing
                // name gives null, which Act reports.
                Act(words.ElementAtOrDefault(1), go => EngineHost.TypeInto(Need<TMP_InputField>(go), string.Join(" ", words.Skip(2))));
                break;
            case "slide":
                // The last word is the value and the words between are the name: "slide Volume Bar
                // 0.5" sets "Volume Bar" to 0.5.
                Act(string.Join(" ", words.Skip(1).SkipLast(1)), go => EngineHost.Slide(Need<Slider>(go), Number(words.Last())));
                break;
            case "key":
                // Enum.TryParse is case-sensitive here, so "key space" is unknown while "key
                // Space" works.
                if (Enum.TryParse(rest, out KeyCode key))
                {
                    EngineHost.Key(key);
                }
                else
                {
                    Console.WriteLine("unknown key: " + rest);
                }
                break;
            case "screen":
                // The values are truncated to int, so 1280.9 becomes 1280.
                EngineHost.SetScreen((int)Number(words[1]), (int)Number(words[2]));
                EngineHost.Frame();
                break;
            case "wait":
                EngineHost.Wait(Number(rest));
                break;
            case "show":
                if (rest == "")
                {
                    Console.Write(EngineHost.Show());
                }
                else
                {
                    Act(rest, go => Console.Write(EngineHost.Show(go)));
                }
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    // drag NAME DX DY [TARGET]: the name runs up to the first number.
    static void Drag(string[] words)
    {
        // "drag Score Report 10 -5 Trash" gives at = 2, name "Score Report", move (10, -5) and
        // target "Trash". A name word that parses as a number ends the name there.
        int at = Array.FindIndex(words, w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
        // at is -1 when there is no number and 0 when there is no name. DY must follow at.
        if (at < 1 || at + 1 >= words.Length)
        {
            Console.WriteLine("usage: drag NAME DX DY [TARGET]");
            return;
        }
        string target = string.Join(" ", words.Skip(at + 2));
        GameObject drop = target == "" ? null : EngineHost.Find(target);
        if (target != "" && drop == null)
        {
            Console.WriteLine("no active object named " + target);
            return;
        }
        Act(string.Join(" ", words.Take(at)), go => EngineHost.Drag(go, new Vector2(Number(words[at]), Number(words[at + 1])), drop));
    }

    static void Act(string name, Action<GameObject> act)
    {
        // A null name skips the lookup and is reported with an empty name.
        GameObject go = name == null ? null : EngineHost.Find(name);
        if (go == null)
        {
            Console.WriteLine("no active object named " + name);
            return;
        }
        // InvalidOperationException from Need or from the host call is printed, not rethrown.
        try
        {
            act(go);
        }
        catch (InvalidOperationException e)
        {
            Console.WriteLine(e.Message);
        }
    }

    static T Need<T>(GameObject go)
    {
        T found = go.GetComponent<T>();
        if (found == null)
        {
            throw new InvalidOperationException(go.name + " has no " + typeof(T).Name);
        }
        return found;
    }

    static float Number(string word)
    {
        // InvariantCulture makes "." the decimal mark whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
