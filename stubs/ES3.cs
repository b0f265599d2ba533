// Stand-in for Easy Save 3 (ES3), the save-file library the scripts call: each key's value kept as
// JSON in one file in Application.persistentDataPath, so what one run saves the next one loads.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES3
{
    static string FilePath => Path.Combine(Application.persistentDataPath, "SaveFile.es3");

    static Dictionary<string, JsonElement> Read() => File.Exists(FilePath)
        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
        : new Dictionary<string, JsonElement>();

    public static void Save<T>(string key, T value)
    {
        var all = Read();
        all[key] = JsonSerializer.SerializeToElement(value);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
    }

    public static T Load<T>(string key, T defaultValue) => Read().TryGetValue(key, out var v) ? v.Deserialize<T>() : defaultValue;

    public static bool KeyExists(string key) => Read().ContainsKey(key);
}
