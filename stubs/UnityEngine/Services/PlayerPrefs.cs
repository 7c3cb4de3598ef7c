// Stand-in for Unity's PlayerPrefs (UnityEngine): a typed key-value store in a JSON file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
    static readonly object gate = new object();
    static Dictionary<string, string> values;   // key -> "i:5", "f:0.5" or "s:text"
    static string loadedFrom;

    static Dictionary<string, string> Data
    {
        get
        {
            // Unity keeps PlayerPrefs in a platform store, such as the registry on Windows or a
            // plist on macOS; this stub reads a JSON file under persistentDataPath and reloads it
            // whenever that path changes.
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (values == null || loadedFrom != file)
            {
                values = new Dictionary<string, string>();
                loadedFrom = file;
                try { if (File.Exists(file)) values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) ?? values; }
                catch (Exception e) { Debug.LogError("PlayerPrefs: can't read " + file + ": " + e.Message); }
            }
            return values;
        }
    }

    static bool TryGet(string key, char kind, out string value)
    {
        lock (gate)
        {
            value = null;
            if (key == null || !Data.TryGetValue(key, out string v) || v.Length < 2 || v[0] != kind) return false;
            value = v.Substring(2);
            return true;
        }
    }

    static void Set(string key, char kind, string value)
    {
        if (key == null) throw new ArgumentNullException(nameof(key));
        // Every set writes the whole file at once, while Unity keeps changes in memory until Save
        // or application quit.
        lock (gate) { Data[key] = kind + ":" + value; Save(); }
    }

    public static bool HasKey(string key) { lock (gate) return key != null && Data.ContainsKey(key); }

    public static int GetInt(string key, int defaultValue = 0) =>
        TryGet(key, 'i', out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int r) ? r : defaultValue;

    public static float GetFloat(string key, float defaultValue = 0f) =>
        TryGet(key, 'f', out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float r) ? r : defaultValue;

    public static string GetString(string key, string defaultValue = "") => TryGet(key, 's', out string v) ? v : defaultValue;

    public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
    public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
    public static void SetString(string key, string value) => Set(key, 's', value ?? "");

    public static void Save()
    {
        lock (gate)
        {
            var data = Data;
            try { File.WriteAllText(loadedFrom, JsonSerializer.Serialize(data)); }
            catch (Exception e) { Debug.LogError("PlayerPrefs: can't write " + loadedFrom + ": " + e.Message); }
        }
    }
}
