// Plain stand-in for the Unity engine's PlayerPrefs, Debug and Application, and for the Remote
// Settings server, not the engine or the server: PlayerPrefs keeps key=value lines in the file that
// PLAYERPREFS names, RemoteSettings reads them from the file that REMOTE_SETTINGS names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    static class Pairs
    {
        public static Dictionary<string, string> Read(string file)
        {
            var pairs = new Dictionary<string, string>();
            foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    pairs[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return pairs;
        }

        public static int Int(Dictionary<string, string> pairs, string key, int defaultValue)
        {
            return pairs.TryGetValue(key, out string text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
        }

        public static float Float(Dictionary<string, string> pairs, string key, float defaultValue)
        {
            return pairs.TryGetValue(key, out string text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : defaultValue;
        }

        public static string String(Dictionary<string, string> pairs, string key, string defaultValue)
        {
            return pairs.TryGetValue(key, out string text) ? text : defaultValue;
        }
    }

    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Store()
        {
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
            if (file != path)
            {
                path = file;
                values = Pairs.Read(file);
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Store()[key] = value;
            // This stub rewrites the whole file on every set, unlike Unity, which keeps changes in
            // memory until PlayerPrefs.Save runs or the application quits.
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Pairs.Int(Store(), key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Pairs.Float(Store(), key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Pairs.String(Store(), key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }

    public static class RemoteSettings
    {
        public static Action Updated;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void ForceUpdate()
        {
            values = Pairs.Read(Environment.GetEnvironmentVariable("REMOTE_SETTINGS") ?? "remote-settings.txt");
            // In this stub the file is read and Updated runs before ForceUpdate returns, unlike
            // Unity, which fetches asynchronously and raises Updated later.
            Updated?.Invoke();
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return bool.TryParse(Pairs.String(values, key, null), out bool value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Pairs.Int(values, key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Pairs.Float(values, key, defaultValue);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Pairs.String(values, key, defaultValue);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // There is no browser here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("Opened " + url);
        }
    }
}
