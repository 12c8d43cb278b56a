// Stand-in for the engine's services: Debug (the console), PlayerPrefs (kept in memory, and in a
// file that the host opens), Application, JsonUtility, Resources and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object _message)
        {
            Console.WriteLine(_message);
        }

        public static void LogWarning(object _message)
        {
            Console.WriteLine("Warning: " + _message);
        }

        public static void LogError(object _message)
        {
            Console.WriteLine("Error: " + _message);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        // The host's call (not an engine one): reads the prefs from the file where it exists;
        // Player.Quit writes them back to it.
        public static void Open(string _file)
        {
            file = _file;
            values.Clear();
            if (File.Exists(_file))
            {
                foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(_file)))
                {
                    values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
                }
            }
        }

        internal static void Write()
        {
            if (file != null)
            {
                File.WriteAllText(file, JsonSerializer.Serialize(values));
            }
        }

        internal static void Close()
        {
            file = null;
            values.Clear();
        }

        public static int GetInt(string _key, int _default = 0)
        {
            object value;
            return values.TryGetValue(_key, out value) && value is int ? (int)value : _default;
        }

        public static void SetInt(string _key, int _value)
        {
            values[_key] = _value;
        }

        public static string GetString(string _key, string _default = "")
        {
            object value;
            return values.TryGetValue(_key, out value) && value is string ? (string)value : _default;
        }

        public static void SetString(string _key, string _value)
        {
            values[_key] = _value;
        }

        public static bool HasKey(string _key)
        {
            return values.ContainsKey(_key);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Fixed at false here, whereas Unity gives true when running in the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }

        public static void OpenURL(string _url)
        {
            // Only logs the URL, which tests read, whereas Unity hands it to the system to open.
            Debug.Log("OpenURL " + _url);
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also writes public properties. Unity's JsonUtility writes fields only.
        /// </summary>
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object _obj)
        {
            return JsonSerializer.Serialize(_obj, _obj.GetType(), options);
        }

        public static T FromJson<T>(string _json)
        {
            return JsonSerializer.Deserialize<T>(_json, options);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Reads Resources/<path>.txt beside the program.
        public static T Load<T>(string _path) where T : Object
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", _path + ".txt");
            // Any type but TextAsset gives null here, where Unity loads that asset. A missing file
            // gives null, as in Unity.
            if (typeof(T) != typeof(TextAsset) || !File.Exists(path))
            {
                return null;
            }
            return (T)(Object)new TextAsset { name = _path, text = File.ReadAllText(path) };
        }
    }
}
