// Small working replacement for the ES2 save library, written from the game's calls: each key is a
// file under Application.persistentDataPath holding its value, or its array's values, in invariant
// culture, so progress survives a restart.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
    static string PathOf(string key) => Path.Combine(Application.persistentDataPath, key);

    public static bool Exists(string key) => File.Exists(PathOf(key));

    public static void Save<T>(T data, string key)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        var values = data is IEnumerable list ? list.Cast<object>() : new object[] { data };
        File.WriteAllText(PathOf(key), string.Join(" ", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
    }

    public static T Load<T>(string key) => LoadArray<T>(key)[0];

    public static T[] LoadArray<T>(string key) =>
        File.ReadAllText(PathOf(key)).Split(' ').Select(v => (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture)).ToArray();
}
