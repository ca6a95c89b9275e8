using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh persistentDataPath and the example's scenes, and starts as the game does,
/// at the welcome scene, which makes the save file.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
        Scenes.Register();
        Load("Welcome");
    }

    public void Dispose() => Directory.Delete(folder, true);

    protected static void Load(string scene)
    {
        Host.Start(scene);
        Host.Frame(Scenes.FRAME);
    }

    /// <summary>A button press: the handler goes to the object, and a frame passes.</summary>
    protected static void Press(string name, string handler)
    {
        Find(name).SendMessage(handler);
        Host.Frame(Scenes.FRAME);
    }

    protected static void Escape() => Host.Press(KeyCode.Escape, Scenes.FRAME);

    protected static void Wait(float seconds) => Host.Run(seconds, Scenes.FRAME);

    protected static GameObject Find(string name) => Host.Objects.Last(o => o.name == name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static int Count(string name) => Host.Objects.Count(o => o.name == name);

    /// <summary>The save file as another StoreData reads it, from outside the scene.</summary>
    protected static StoreData Save()
    {
        StoreData data = Host.Prefab("Save").AddComponent<StoreData>();
        data.ItemCheck();
        return data;
    }
}
