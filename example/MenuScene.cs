using System.Collections.Generic;
using NasuPinball;
using UnityEngine;
using UnityEngine.Audio;

namespace Example
{
    /// <summary>
    /// Scene 0, "menu": the main menu and its submenus under the object with MainMenu.
    /// </summary>
    public static class MenuScene
    {
        public static void Build()
        {
            Scenes.CameraAndMixer(5, out AudioMixerGroup sfx, out AudioMixerGroup bgm);

            GameObject root = Scenes.Make("Main Menu", null, 0, 0);
            // MenuTests find this music by the object name "Main Menu" and expect it to stop once
            // play starts.
            Scenes.Sound(root, bgm, "menu music", 60, true, true);
            GameObject digitAtlas = Scenes.DigitAtlas(root.transform);
            GameObject title = Scenes.SkinnedSprite("Title", root.transform, 0, 4, "title");
            GameObject altTitle = Scenes.Make("Alt Title", root.transform, 0, 4, "alt title", false);

            // Only Main starts shown; the other menus open from its rows.
            GameObject main = Scenes.Menu("Main", root.transform, true, "Start", "Options", "Quit");
            GameObject start = Scenes.Menu("Start Menu", root.transform, false, "Map", "Skin", "Play");
            GameObject options = Scenes.Menu("Options Menu", root.transform, false, "Volume", "Reset Hi-Scores", "Back");
            GameObject volume = Scenes.Menu("Volume Menu", root.transform, false, "BGM", "SFX", "Save", "Cancel");
            GameObject reset = Scenes.Menu("Reset Menu", root.transform, false, "Yes", "No");
            GameObject mapAnnounce = Scenes.Make("Map Announce", root.transform, 0, 0, "new map", false);
            GameObject skinAnnounce = Scenes.Make("Skin Announce", root.transform, 0, 0, "new skin", false);

            // Map 0 shows its name on the Map row and its skins on the Skin row.
            MainMenu.MapOption nasu = new MainMenu.MapOption();
            List<GameObject> skins = new List<GameObject>();
            // Only skin 0 starts shown. MenuTests expect skin 1 to be passed over until a hi-score
            // above 200, so Right from skin 0 reaches skin 2.
            for (int skin = 0; skin < 3; skin++)
            {
                skins.Add(Scenes.Make("skin " + skin, start.transform, 4, 1, "skin " + skin, skin == 0));
            }
            Scenes.Set(nasu, "guiObject", Scenes.Make("Map 0", start.transform, 4, 2, "nasu map"), "skinOptionList", skins);

            // Made at the origin; MenuTests expect it at (-1.5, 2), on Main's first row, once the
            // menu opens.
            GameObject cursor = Scenes.Make("Cursor", root.transform, 0, 0, ">");
            Scenes.Sound(cursor, sfx, "cursor", 0.1f);
            AudioSource submit = Scenes.Sound(Scenes.Make("Submit Sound", root.transform, 0, 0), sfx, "submit", 0.3f);
            AudioSource cancel = Scenes.Sound(Scenes.Make("Cancel Sound", root.transform, 0, 0), sfx, "cancel", 0.3f);

            // Fields are named by string, so renaming a MainMenu field is not caught at compile
            // time.
            Scenes.Set(root.AddComponent<MainMenu>(), "digitAtlasObject", digitAtlas, "mainMenuObject", main, "startMenuObject", start,
                "optionsMenuObject", options, "volumeMenuObject", volume, "resetHiscoreMenuObject", reset,
                "mapAnnounceMenuObject", mapAnnounce, "skinAnnounceMenuObject", skinAnnounce, "cursor", cursor,
                "mapOptionList", new List<MainMenu.MapOption> { nasu }, "titleObjectArray", new[] { title, altTitle },
                "mixer", sfx.audioMixer, "submitAudioSource", submit, "cancelAudioSource", cancel);
        }
    }
}
