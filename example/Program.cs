// Does the mod manager's part: loads the mod from this folder, runs its hooks while input lasts, then saves.
using System;
using UnityEngine;
using UnityModManagerNet;

var modEntry = new UnityModManager.ModEntry { Path = AppContext.BaseDirectory };
if (args.Length > 0) RDString.language = Enum.Parse<SystemLanguage>(args[0]);
if (args.Length > 1) PlayerPrefsJson.Select(SaveFileType.Persistence).values["targetFramerate"] = int.Parse(args[1]);
FixedFPS.Main.Setup(modEntry);

do {
    modEntry.OnGUI(modEntry);
    foreach (bool focused in new[] { true, false }) {
        Application.isFocused = focused;
        modEntry.OnLateUpdate(modEntry, 0f);
        Console.WriteLine((focused ? "focused: " : "unfocused: ") + Application.targetFrameRate);
    }
} while (Console.In.Peek() >= 0);
modEntry.OnSaveGUI(modEntry);
