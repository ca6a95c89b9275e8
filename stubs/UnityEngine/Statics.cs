// Stands in for Unity's engine: preferences, paths, input, time, logging and the social platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>Kept in PlayerPrefs.txt in persistentDataPath, so they survive a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string loaded;

        static Dictionary<string, string> Values
        {
            get {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (loaded != file) {
                    loaded = file;
                    values.Clear();
                    if (File.Exists(file))
                        foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t', 2)))
                            values[line[0]] = line[1];
                }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue("int " + key, out string v) ? int.Parse(v) : 0;

        public static void SetInt(string key, int value) => Set("int " + key, value.ToString());

        public static string GetString(string key) => Values.TryGetValue("string " + key, out string v) ? v : "";

        public static void SetString(string key, string value) => Set("string " + key, value);

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Every Set rewrites the whole file at once, whereas Unity writes on PlayerPrefs.Save
            // or when the application quits.
            File.WriteAllLines(loaded, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>UNITY_PERSISTENT_DATA_PATH when it is set, else a folder under the user's home.</summary>
        public static string persistentDataPath
        {
            get {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", AppDomain.CurrentDomain.FriendlyName);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() => Host.QuitCalled = true;

        /// <summary>There is no browser or store here, so it prints the address.</summary>
        public static void OpenURL(string url) => Console.WriteLine(url);
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == Host.key;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>Looks in the Resources folder beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == path);
            // Only the file name is checked: the object returned has just its name set and none of
            // the file's content, unlike Unity, which loads the asset.
            return found ? new T { name = path } : null;
        }
    }

    public static class Social
    {
        static readonly Local active = new Local();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => active.ReportProgress(achievementID, progress, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The platform when nobody is signed in to Play Games, which is always here: every report answers false.</summary>
    public class Local
    {
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
    }
}
