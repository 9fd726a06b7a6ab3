using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the loaded scene and the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does and plays commands through the same calls.
public static class Play
{
    public static void Start(int scene = 1)
    {
        Scenes.Register();
        EngineHost.LoadScene(scene.ToString());
        // The first frame runs the scripts' Start before the player can click.
        EngineHost.Frame();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Do(command);
        }
    }

    public static GameObject Find(string name)
    {
        return EngineHost.Find(name, true);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return EngineHost.Find(name) != null;
    }

    public static string Text(string name)
    {
        GameObject go = Find(name);
        return go.GetComponent<TextMeshProUGUI>()?.text ?? go.GetComponent<Text>()?.text ?? go.GetComponent<TMP_InputField>().text;
    }
}
