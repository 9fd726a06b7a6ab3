using System;
using System.IO;
using UnityEngine;

// The start: registers the scenes, loads scene 0 and plays the player's commands from standard input.
public static class Program
{
    public static void Main()
    {
        // The certificate is saved to the desktop folder, which a player's machine has.
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
        Scenes.Register();
        EngineHost.LoadScene("0");
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Player.Do(line);
        }
    }
}
