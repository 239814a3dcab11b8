// A stand-in for the Unity engine: time scale, saved preferences, the data folder and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// 0 stops FixedUpdate and physics; Update goes on.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class Application
    {
        private static string dataPath;

        /// <summary>
        /// Where saved data goes: by default a folder of the user's application data. Tests point
        /// it at a fresh folder before the game first reads it.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    string root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
                    dataPath = Path.Combine(root.Length > 0 ? root : Path.GetTempPath(), "pinball");
                }
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }

        /// <summary>
        /// Ends the program's frame loop.
        /// </summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    /// <summary>
    /// Whole numbers by key, kept in a file of persistentDataPath by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");
        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame the scene's objects go and the named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
