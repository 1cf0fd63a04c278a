// Stand-in for the Unity engine: GUILayout shows the panel on the console and reads its input from there.
using System;

namespace UnityEngine
{
    public enum SystemLanguage { English, Korean }

    public static class Application
    {
        public static bool isFocused = true;
        public static int targetFrameRate = -1;
    }

    public static class GUILayout
    {
        public static void BeginHorizontal() { }
        public static void EndHorizontal() => Console.WriteLine();
        public static void Space(float pixels) => Console.Write(" ");
        public static void FlexibleSpace() { }

        // A line of "x" clicks the toggle; any other line, or the end of input, leaves it.
        public static bool Toggle(bool value, string text) {
            Console.Write((value ? "[x] " : "[ ] ") + text);
            return Console.ReadLine() == "x" ? !value : value;
        }

        public static string TextField(string text) {
            Console.Write(text);
            return Console.ReadLine() ?? text;
        }
    }
}
