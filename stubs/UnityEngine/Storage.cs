// Stand-in for the Unity engine (UnityEngine): Application.persistentDataPath, PlayerPrefs kept in a
// file there, and Resources.Load of the assets that the host registers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static partial class Application
{
    // UNITY_PERSISTENT_DATA_PATH, read on each access, may point it elsewhere (tests use a temporary folder).
    public static string persistentDataPath
        => Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") is string p && p.Length > 0 ? p
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PetsMarket");
}

// One line per key in PlayerPrefs.txt: kind (i, f or s), key and value, tab-separated and URI-escaped.
public static class PlayerPrefs
{
    internal static Dictionary<string, object> data;

    static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

    static Dictionary<string, object> Data
    {
        get
        {
            if (data != null) return data;
            data = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return data;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                string v = Uri.UnescapeDataString(p[2]);
                data[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                    : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            }
            return data;
        }
    }

    public static int GetInt(string key) => GetInt(key, 0);
    public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
    public static float GetFloat(string key) => GetFloat(key, 0f);
    public static float GetFloat(string key, float defaultValue) => Data.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
    public static string GetString(string key) => GetString(key, "");
    public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    public static void SetInt(string key, int value) => Set(key, value);
    public static void SetFloat(string key, float value) => Set(key, value);
    public static void SetString(string key, string value) => Set(key, value ?? "");
    public static bool HasKey(string key) => Data.ContainsKey(key);
    public static void DeleteKey(string key) { Data.Remove(key); Save(); }
    public static void DeleteAll() { Data.Clear(); Save(); }
    static void Set(string key, object value) { Data[key] = value; Save(); }

    // Every change is written through: the stand-in has no application quit to save at.
    public static void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, Data.Select(e => (e.Value is int ? "i\t" : e.Value is float ? "f\t" : "s\t")
            + Uri.EscapeDataString(e.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(e.Value, CultureInfo.InvariantCulture))));
    }
}

public static class Resources
{
    internal static readonly Dictionary<string, List<Object>> assets = new();

    /// <summary>Host hook: makes the asset loadable under that path, as Unity's asset database would.</summary>
    public static void Register(string path, Object asset)
    {
        if (!assets.TryGetValue(path, out var list)) assets[path] = list = new List<Object>();
        list.Add(asset);
    }

    public static T Load<T>(string path) where T : Object
        => assets.TryGetValue(path, out var list) ? list.OfType<T>().FirstOrDefault(a => a.alive) : null;
}
