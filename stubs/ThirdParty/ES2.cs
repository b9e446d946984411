// Stand-in for Easy Save 2 (ES2, ES2Reader, ES2Writer): one JSON file per key under Application.persistentDataPath,
// holding the values written under their tags.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ES2
{
    internal static string FilePath(string key) { return Path.Combine(Application.persistentDataPath, key); }

    public static bool Exists(string key) { return File.Exists(FilePath(key)); }

    public static void Delete(string key) { File.Delete(FilePath(key)); }
}

public class ES2Reader : IDisposable
{
    JObject data;

    public static ES2Reader Create(string key)
    {
        return new ES2Reader { data = JObject.Parse(File.ReadAllText(ES2.FilePath(key))) };
    }

    public bool TagExists(string tag) { return data[tag] != null; }

    public T Read<T>(string tag)
    {
        JToken t = data[tag];
        if (t == null) throw new InvalidOperationException("ES2: no tag '" + tag + "'");
        return t.ToObject<T>();
    }

    /// <summary>
    /// Dispose is empty in this stub because Create reads the whole file up front, while Easy Save
    /// 2's reader keeps its file open until it is disposed.
    /// </summary>
    public void Dispose() { }
}

public class ES2Writer : IDisposable
{
    string file;
    JObject data = new JObject();

    public static ES2Writer Create(string key)
    {
        ES2Writer w = new ES2Writer { file = ES2.FilePath(key) };
        if (File.Exists(w.file)) w.data = JObject.Parse(File.ReadAllText(w.file));
        return w;
    }

    public void Write<T>(T value, string tag) { data[tag] = value == null ? JValue.CreateNull() : JToken.FromObject(value); }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, data.ToString());
    }

    public void Dispose() { }
}
