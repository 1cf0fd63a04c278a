/*
 * Caps the game's frame rate at user-set values, one while the window has focus and one while it
 * does not. Setup hooks the GUI, late-update and save callbacks and loads the shared Settings
 * object they all use. The GUI edits Settings, each late update turns it into
 * Application.targetFrameRate, and saving writes it to XML.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityModManagerNet;

namespace FixedFPS
{
    public static class Main
    {
        public static UnityModManager.ModEntry.ModLogger Logger;
        public static Settings Settings;
        
        /// <summary>
        /// The callbacks read the static Settings field, which stays null until the Load call below
        /// returns.
        /// </summary>
        public static void Setup(UnityModManager.ModEntry modEntry) {
            Logger = modEntry.Logger;
            modEntry.OnGUI = OnGUI;
            modEntry.OnLateUpdate = OnLateUpdate;
            modEntry.OnSaveGUI = OnSaveGUI;

            Logger.Log("Loading Settings...");
            Settings = UnityModManager.ModSettings.Load<Settings>(modEntry);
            Logger.Log("Load Completed!");
        }

        private static void OnGUI(UnityModManager.ModEntry modEntry) {
            GUILayout.BeginHorizontal();
            Settings.fixFocusedFPS = GUILayout.Toggle(Settings.fixFocusedFPS, (RDString.language == SystemLanguage.Korean ? "고정 FPS" : "Fixed FPS"));
            GUILayout.Space(5);
            // Text that fails to parse, such as an empty field or "12a", leaves focusedFPS
            // unchanged, so the field shows the old number again on the next redraw; negative
            // numbers parse and are kept.
            if(int.TryParse(GUILayout.TextField(Settings.focusedFPS.ToString()), out int newValue)) Settings.focusedFPS = newValue;
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            Settings.fixUnfocusedFPS = GUILayout.Toggle(Settings.fixUnfocusedFPS, (RDString.language == SystemLanguage.Korean ? "다른 창을 볼 때 고정 FPS" : "Fixed FPS when adofai is unfocused"));
            GUILayout.Space(5);
            if(int.TryParse(GUILayout.TextField(Settings.unfocusedFPS.ToString()), out int newValue2)) Settings.unfocusedFPS = newValue2;
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }

        private static void OnLateUpdate(UnityModManager.ModEntry modEntry, float f) {
            int value;

            // With fixing off, the cap falls back to the game's saved targetFramerate, or 0 if
            // that key is absent.
            if(Application.isFocused) value = Settings.fixFocusedFPS ? Settings.focusedFPS : PlayerPrefsJson.Select(SaveFileType.Persistence).GetInt("targetFramerate", 0);
            else value = Settings.fixUnfocusedFPS ? Settings.unfocusedFPS : PlayerPrefsJson.Select(SaveFileType.Persistence).GetInt("targetFramerate", 0);

            // Assigns only on change, so an unchanged cap is not rewritten every frame.
            if(Application.targetFrameRate != value) Application.targetFrameRate = value;
        }

        private static void OnSaveGUI(UnityModManager.ModEntry modEntry) {
            Logger.Log("Saving Settings...");
            Settings.Save(modEntry);
            Logger.Log("Save Completed!");
        }
    }

    public class Settings : UnityModManager.ModSettings {
        public bool fixFocusedFPS = false;
		public int focusedFPS = 200;
        public bool fixUnfocusedFPS = false;
        public int unfocusedFPS = 10;
		
		public override void Save(UnityModManager.ModEntry modEntry) {
			// Overwrites Settings.xml in the mod folder and serializes the runtime type, so fields
			// of a subclass are included too.
			string filepath = Path.Combine(modEntry.Path, "Settings.xml");
			using (StreamWriter writer = new StreamWriter(filepath)) {
				new XmlSerializer(this.GetType()).Serialize(writer, this);
			}
		}
    }
}
