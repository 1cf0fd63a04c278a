// Stand-in for the game's own classes that the mod reads: its language and its saved preferences.
using System.Collections.Generic;
using UnityEngine;

public static class RDString
{
    public static SystemLanguage language;
}

public enum SaveFileType { Persistence }

public class PlayerPrefsJson
{
    static readonly PlayerPrefsJson persistence = new PlayerPrefsJson();
    public readonly Dictionary<string, int> values = new Dictionary<string, int>();

    public static PlayerPrefsJson Select(SaveFileType type) => persistence;

    public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
}
