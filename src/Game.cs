/*
 * Holds the game's global state in static fields: high scores per map, the selected skin and map,
 * volume settings, the audio mixer and the pause state. Init must run first. It loads high scores
 * from a binary save file, works out the skin unlock from them without announcing it, and reads
 * volumes from PlayerPrefs. EnterHiScore and ResetHiScores write the file back and recheck the
 * unlock, which can then raise the announce flag for other code to read. LoadScene records the map
 * and skin before it switches scenes, and EnterHiScore stores scores under that recorded map.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Collections;
using UnityEngine.Rendering;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Tilemaps;

namespace NasuPinball {
    public static class Game {
        private static string sfxVolumeKey = "SFX_VOLUME";
        private static string bgmVolumeKey = "BGM_VOLUME";
        private static string sfxGroupName = "SFX";
        private static string bgmGroupName = "BGM";
        private static List<int> hiScoreList = new List<int>();
        private static bool announceNewSkin = false, announceNewMap = false;
        private static bool snesNasuUnlocked = false;
        private static string saveFilePath = Application.persistentDataPath + "/savedgames.bubsy";

        /// <summary>
        /// Scene index 0 is the menu; scene index 1 is the map whose high score sits at list
        /// position 0.
        /// </summary>
        private static string[] sceneArray = new string[]{"menu", "nasu"};
        /// <summary>
        /// LoadScene sets this to sceneIndex - 1, so it names the high-score slot of the loaded
        /// map.
        /// </summary>
        private static int mapIndex = -1;
        private static int skinIndex = 0;
        private static int lastMapIndex = 0;
        private static int lastSkinIndex = 0;
        private static int sfxVolume, bgmVolume;
        private static AudioMixer mixer;
        public static string SfxGroupName {get {return sfxGroupName;}}
        public static string BgmGroupName {get {return bgmGroupName;}}
        public static bool AnnounceNewSkin {get {return announceNewSkin;} set {announceNewSkin = value;}}
        public static bool AnnounceNewMap {get {return announceNewMap;} set {announceNewMap = value;}}
        public static bool SnesNasuUnlocked {get {return snesNasuUnlocked;}}
        public static int SfxVolume {get {return sfxVolume;}}
        public static int BgmVolume {get {return bgmVolume;}}
        public static int SkinIndex {get {return skinIndex;}}
        public static int LastMapIndex {get {return lastMapIndex;}}
        public static int LastSkinIndex {get {return lastSkinIndex;}}
        /// <summary>
        /// The game counts as paused only when timeScale is exactly 0, which is what Pause sets.
        /// </summary>
        public static bool IsPaused {get {return Time.timeScale == 0;}}
        public static AudioMixer Mixer {get {return mixer;}}
        private static bool initialized = false;
        public static bool Initialized {get {return initialized;}}
        #region AppHandling
        public static void Init (AudioMixer audioMixer) {
            InitGame(audioMixer);
        }
        private static void InitGame(AudioMixer audioMixer) {
            LoadHiScores();
            CheckHiScores(true);
            LoadVolume();
            mixer = audioMixer;
            initialized = true;
        }
        #endregion
        #region HiScore
        public static int GetHiScore(int index) {
            // A map with no stored entry reads as a score of 0.
            return hiScoreList.Count <= index ? 0 : hiScoreList[index];
        }
        /// <summary>
        /// Unlocks the second skin once the score at position 0 is above 200, and raises the
        /// announce flag only for an unlock that happens during play, not at load. A top score of
        /// 200 or less, as after a reset, locks the skin again but leaves the announce flag as it
        /// was.
        /// </summary>
        private static void CheckHiScores(bool loading = false) {
            if (hiScoreList.Count > 0 && hiScoreList[0] > 200) {
                if(!snesNasuUnlocked) {
                    snesNasuUnlocked = true;
                    announceNewSkin = !loading;
                }
            } else {
                snesNasuUnlocked = false;
            }
        }
        private static void LoadHiScores() {
            if (File.Exists(saveFilePath)) {
                FileStream fileStream = File.Open(saveFilePath, FileMode.Open);
                BinaryReader reader = new BinaryReader(fileStream);
                // A file too short to hold the count reads as a count of -1.
                int count = fileStream.Length < sizeof(int) ? -1 : reader.ReadInt32();
                hiScoreList = new List<int>();
                // The file holds an Int32 count followed by that many Int32 scores, as
                // SaveHiScores writes them. The count is used only if the remaining bytes can hold
                // it: a 12-byte file with count 2 has 8 bytes left, room for 2 scores. Any other
                // count leaves the list empty.
                if (count >= 0 && count <= (fileStream.Length - fileStream.Position) / sizeof(int)) {
                    for (int i = 0; i < count; i++) {
                        hiScoreList.Add(reader.ReadInt32());
                    }
                }
                fileStream.Close();
            } else {
                // With no save file, the list starts with a single score of zero.
                hiScoreList.Add(0);
            }
        }
        /// <summary>
        /// Pads missing slots with zeros up to mapIndex and appends the score there; with mapIndex
        /// 2 and one stored score, the list becomes [old, 0, score]. An existing slot is replaced
        /// only by a higher score unless overrideScore is set. The file is saved on every call.
        /// </summary>
        public static void EnterHiScore(int score, bool overrideScore = false){
            if (hiScoreList.Count <= mapIndex) {
                for (int beg = hiScoreList.Count; beg < mapIndex; beg++ ) {
                    hiScoreList.Add(0);
                }
                hiScoreList.Add(score);
            }
            if (hiScoreList[mapIndex] < score || overrideScore) {
                hiScoreList[mapIndex] = score;
            }
            SaveHiScores();
            CheckHiScores();
        }
        private static void SaveHiScores() {
            // File.Create truncates any existing file, so the whole list is rewritten on each
            // save.
            FileStream fileStream = File.Create(saveFilePath);
            BinaryWriter writer = new BinaryWriter(fileStream);
            writer.Write(hiScoreList.Count);
            foreach (int score in hiScoreList) {
                writer.Write(score);
            }
            writer.Flush();
            fileStream.Close();
        }
        /// <summary>
        /// Keeps the list's length, so every known map keeps its slot, now holding 0; the recheck
        /// then locks the second skin.
        /// </summary>
        public static void ResetHiScores() {
            for (int i = 0; i < hiScoreList.Count; i++) {
                hiScoreList[i] = 0;
            }
            SaveHiScores();
            CheckHiScores();
        }
        #endregion
        #region Volume
        private static void LoadVolume() {
            // Defaults of 75 for sound effects and 50 for music apply until a value has been
            // saved.
            sfxVolume = PlayerPrefs.HasKey(sfxVolumeKey) ? PlayerPrefs.GetInt(sfxVolumeKey) : 75;
            bgmVolume = PlayerPrefs.HasKey(bgmVolumeKey) ? PlayerPrefs.GetInt(bgmVolumeKey) : 50;
        }
        public static void SaveVolume(int newSfxVolume, int newBgmVolume) {
            PlayerPrefs.SetInt(sfxVolumeKey, newSfxVolume);
            PlayerPrefs.SetInt(bgmVolumeKey, newBgmVolume);
            PlayerPrefs.Save();
            // Reloading copies the values just saved into the cached fields that the getters
            // return.
            LoadVolume();
        }
        #endregion
        #region SceneHandling
        public static void LoadScene(int sceneIndex, int skinIndex = -1) {
            // A negative skinIndex keeps the current skin.
            if (skinIndex >= 0) {
                Game.skinIndex = skinIndex;
            }
            mapIndex = sceneIndex - 1;
            lastMapIndex = mapIndex;
            // The skin in effect is stored, so the menu comes back with the skin just played.
            lastSkinIndex = Game.skinIndex;
            SceneManager.LoadScene(sceneArray[sceneIndex]);
        }
        #endregion
        #region PauseMethods
        public static void Pause() {
            Time.timeScale = 0;
        }
        public static void Resume() {
            Time.timeScale = 1;
        }
        #endregion
        #region MathMethods
        /// <summary>
        /// Keeps the result in the range 0 up to modulo for negative input by first adding whole
        /// multiples: -1 with modulo 4 has 4 * (0 + 1) added, giving 3.
        /// </summary>
        public static float CanonicalModulo(float value, float modulo) {
            if (value < 0) {
                value += modulo * (Mathf.Floor(-value/modulo) + 1);
            }
            return value % modulo;
        }
        /// <summary>
        /// Integer division truncates, so -8 with modulo 4 has 4 * (2 + 1) added, giving 4, and 4 %
        /// 4 gives 0.
        /// </summary>
        public static int CanonicalModulo(int value, int modulo) {
            if (value < 0) {
                value += modulo * (-value/modulo + 1);
            }
            return value % modulo;
        }
        #endregion
    }
}
