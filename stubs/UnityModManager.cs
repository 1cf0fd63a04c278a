// Stand-in for Unity Mod Manager: the mod's entry with its hooks and logger, and the settings base class.
using System;
using System.IO;
using System.Xml.Serialization;

namespace UnityModManagerNet
{
    public class UnityModManager
    {
        public class ModEntry
        {
            public string Path;
            public ModLogger Logger = new ModLogger();
            public Action<ModEntry> OnGUI, OnSaveGUI;
            public Action<ModEntry, float> OnLateUpdate;

            public class ModLogger
            {
                public void Log(string str) => Console.WriteLine(str);
            }
        }

        public class ModSettings
        {
            /// <summary>
            /// Empty here; Unity Mod Manager's base Save writes the settings to the mod's
            /// Settings.xml.
            /// </summary>
            public virtual void Save(ModEntry modEntry) { }

            public static T Load<T>(ModEntry modEntry) where T : ModSettings, new() {
                string filepath = Path.Combine(modEntry.Path, "Settings.xml");
                if (!File.Exists(filepath)) return new T();
                using (StreamReader reader = new StreamReader(filepath)) return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
