// A plain stand-in for the game engine's PlayerPrefs, not the engine: keys are kept in a file in the
// working folder, so that what one run saves the next one loads.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public const string file = "playerprefs.json";

        static Dictionary<string, string> Read()
        {
            return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> keys = Read();
            keys[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(keys));
        }

        /// <summary>A missing key gives "".</summary>
        public static string GetString(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        /// <summary>A missing key gives 0.</summary>
        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }
    }
}
