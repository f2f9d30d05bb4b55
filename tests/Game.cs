using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as Play does and drives it with the host's commands.
static class Game
{
    static StringWriter output;

    public static void Start()
    {
        PlayerPrefs.DeleteAll();
        checkInstall.installed.Clear();
        output = new StringWriter();
        Console.SetOut(output);
        Host.Start();
    }

    // A level, started from the Menu and past its goal panel.
    public static void Level(int idlv)
    {
        Start();
        SceneManager.LoadScene("Scene" + idlv);
        EngineLoop.EndFrame();
        Run("click Game_Master _panel_target");
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    public static GameObject Find(string name)
    {
        return EngineLoop.Objects().Find(g => g.name == name);
    }

    public static int Count(string name)
    {
        return EngineLoop.Objects().FindAll(g => g.name == name).Count;
    }

    public static bool Playing(string sound)
    {
        return Find(sound).GetComponent<AudioSource>().isPlaying;
    }

    public static int Printed(string text)
    {
        return output.ToString().Split(text).Length - 1;
    }
}
