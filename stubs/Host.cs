// Stand-in for BepInEx and Unity: only what the mod calls. Creating a component calls its Awake.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        protected MonoBehaviour() => GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) => this.GUID = GUID;

        public string GUID { get; }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        public Configuration.ConfigFile Config => new Configuration.ConfigFile($"BepInEx/config/{GetType().GetCustomAttribute<BepInPlugin>().GUID}.cfg");
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string[] _lines;

        public ConfigFile(string path) => _lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];

        /// <summary>
        /// BepInEx matches on both section and key and saves the default to the file; this Bind
        /// ignores section and description and never writes.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            // The value of a "key = value" line, else the default.
            var parts = _lines.Select(line => line.Split('=', 2)).FirstOrDefault(pair => pair.Length == 2 && pair[0].Trim() == key);
            return new ConfigEntry<T> { Value = parts == null ? defaultValue : (T)Convert.ChangeType(parts[1].Trim(), typeof(T)) };
        }
    }

    public class ConfigEntry<T>
    {
        public T Value;
    }
}
