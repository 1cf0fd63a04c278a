// Runs the mod as the mod manager does: Setup on a new mod folder, then the hooks it registered.
using System;
using System.IO;
using FixedFPS;
using UnityEngine;
using UnityModManagerNet;
using Xunit;

public class MainTests
{
    /// <summary>
    /// Without a path each call makes a new temporary folder, so Setup starts with no settings file
    /// left there by another test.
    /// </summary>
    static UnityModManager.ModEntry Setup(string path = null) {
        var modEntry = new UnityModManager.ModEntry { Path = path ?? Directory.CreateTempSubdirectory().FullName };
        Main.Setup(modEntry);
        return modEntry;
    }

    [Fact]
    public void SaveWritesWhatTheNextSetupLoads() {
        var modEntry = Setup();
        Assert.Equal(10, Main.Settings.unfocusedFPS);
        Main.Settings.unfocusedFPS = 30;
        modEntry.OnSaveGUI(modEntry);
        // Reuses the folder that OnSaveGUI saved into, rather than a fresh one, so 30 is read back
        // from that folder.
        Setup(modEntry.Path);
        Assert.Equal(30, Main.Settings.unfocusedFPS);
    }

    [Fact]
    public void PanelTakesConsoleInput() {
        var modEntry = Setup();
        var output = new StringWriter();
        Console.SetOut(output);
        // With the GUILayout stub each input line answers one toggle or text field in turn: "x"
        // flips a toggle and "60" fills a field, and the assertions below pin which settings those
        // reached.
        Console.SetIn(new StringReader("x\n60\n\n\n"));
        RDString.language = SystemLanguage.Korean;
        modEntry.OnGUI(modEntry);
        Assert.True(Main.Settings.fixFocusedFPS);
        Assert.Equal(60, Main.Settings.focusedFPS);
        Assert.Equal(10, Main.Settings.unfocusedFPS);
        Assert.Contains("고정 FPS", output.ToString());
    }

    [Fact]
    public void LateUpdateAppliesTheLimitElseTheSavedRate() {
        // Unfocused with fixUnfocusedFPS on, the rate becomes the default unfocusedFPS of 10;
        // focused, it follows the saved targetFramerate, 60 here, and is 0 once that key is
        // removed.
        var modEntry = Setup();
        Main.Settings.fixUnfocusedFPS = true;
        Application.isFocused = false;
        modEntry.OnLateUpdate(modEntry, 0f);
        Assert.Equal(10, Application.targetFrameRate);
        Application.isFocused = true;
        var saved = PlayerPrefsJson.Select(SaveFileType.Persistence).values;
        saved["targetFramerate"] = 60;
        modEntry.OnLateUpdate(modEntry, 0f);
        Assert.Equal(60, Application.targetFrameRate);
        saved.Remove("targetFramerate");
        modEntry.OnLateUpdate(modEntry, 0f);
        Assert.Equal(0, Application.targetFrameRate);
    }
}
