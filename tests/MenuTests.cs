/*
 * Tests the menu scene by opening it with OpenMenu, optionally with a starting hi score, and then
 * feeding it button presses through Do. Results are read back by object name through Get, Shown,
 * Playing and Digits. Each test's steps depend on where the previous steps left the cursor, so a
 * press cannot be moved or dropped without changing what the later asserts see.
 */
using NasuPinball;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>
    /// The menu's jobs, on the "menu" scene that the program builds.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void MainMenuCursorWrapsAndSubmitOpensStartOptionsOrQuits()
        {
            OpenMenu();
            Assert.True(Playing("Main Menu"));
            // The three main rows sit at y = 2, 1 and 0. Down goes from 2 to 1, and two Ups go 1
            // to 2, then wrap to 0.
            Assert.Equal(new Vector3(-1.5f, 2), Get<Transform>("Cursor").position);
            Do("press Menu Down");
            Assert.Equal(new Vector3(-2f, 1), Get<Transform>("Cursor").position);
            Assert.True(Playing("Cursor"));
            Do("press Menu Up", "press Menu Up");
            Assert.Equal(0, Get<Transform>("Cursor").position.y);

            // From y = 0, Down wraps to the top row, which opens the start menu.
            Do("press Menu Down", "press Submit");
            Assert.True(Shown("Start Menu"));
            Assert.False(Shown("Main"));
            Do("press Cancel", "press Menu Down", "press Submit");
            Assert.True(Shown("Options Menu"));
            // Before Cancel the cursor is on y = 1, and Up from there would reach the start row.
            // So the quit here only happens if Cancel puts the cursor back on the top row, from
            // which Up wraps to quit.
            Do("press Cancel", "press Menu Up", "press Submit");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void StartMenuShowsTheHiScorePassesTheLockedSkinAndPlays()
        {
            OpenMenu(12);
            Do("press Submit");
            // A hi score of 12 is expected to show as the ten digits "0000001200".
            Assert.Equal("0000001200", Digits("hiScore_digit_"));
            // With 12, which is not above 200, skin 1 is locked: Right from skin 0 lands on skin
            // 2, and Left from skin 0 wraps to skin 2.
            Do("press Menu Right", "press Menu Down", "press Menu Right");
            Assert.True(Shown("skin 2"));
            Assert.False(Shown("skin 0"));
            Do("press Menu Left");
            Assert.True(Shown("skin 0"));
            Do("press Menu Left");
            Assert.True(Shown("skin 2"));

            Do("press Cancel");
            Assert.True(Shown("Main"));
            AudioSource music = Get<AudioSource>("Main Menu");
            Do("press Submit", "press Menu Down", "press Menu Down", "press Submit");
            Assert.False(music.isPlaying);
            Assert.Equal("nasu", Engine.SceneName);
            // The skin left chosen before Cancel, skin 2, is the one the game starts with.
            Assert.Equal(2, Game.SkinIndex);

            OpenMenu(201);
            Do("press Submit", "press Menu Down", "press Menu Right");
            // With 201 the skin unlocks, so the same Right now stops on skin 1.
            Assert.True(Shown("skin 1"));
        }

        [Fact]
        public void VolumeChangesAreSavedOrDropped()
        {
            Game.SaveVolume(50, 100);
            OpenMenu();
            Do("press Menu Down", "press Submit", "press Submit");
            Assert.Equal("100", Digits("bgm_digit_"));
            Assert.Equal("050", Digits("sfx_digit_"));
            // Right at 100 keeps the music volume at 100, and Left then gives 99. Two Lefts take
            // the sound volume from 50 to 48.
            Do("press Menu Right", "press Menu Left", "press Menu Down", "press Menu Left", "press Menu Left");
            Assert.Equal("099", Digits("bgm_digit_"));
            Assert.Equal("048", Digits("sfx_digit_"));
            Do("press Menu Down", "press Submit");
            Assert.True(Shown("Options Menu"));
            Assert.Equal(48, Game.SfxVolume);
            // Saved volumes reach the audio as fractions: 99 gives 0.99 on the music, and 48 gives
            // 0.48 on the cursor sound.
            Assert.Equal(0.99f, Get<AudioSource>("Main Menu").volume, 4);
            Assert.Equal(0.48f, Get<AudioSource>("Cursor").volume, 4);

            OpenMenu();
            Do("press Menu Down", "press Submit", "press Submit");
            Assert.Equal("099", Digits("bgm_digit_"));
            Do("press Menu Left", "press Menu Up", "press Submit");
            // The test expects neither of these exits to keep the Left presses: the music volume
            // stays 99 and reopening still shows 099.
            Do("press Submit", "press Menu Left", "press Cancel");
            Assert.Equal(99, Game.BgmVolume);
            Do("press Submit");
            Assert.Equal("099", Digits("bgm_digit_"));
        }

        [Fact]
        public void ResetHiScoresYesZeroesThemAndNoKeepsThem()
        {
            OpenMenu(250);
            Do("press Menu Down", "press Submit", "press Menu Down", "press Submit", "press Menu Down", "press Submit");
            // This path answers no, so 250 survives. The Yes path below zeroes it.
            Assert.Equal(250, Game.GetHiScore(0));
            Do("press Menu Down", "press Submit", "press Submit");
            Assert.Equal(0, Game.GetHiScore(0));
            Assert.True(Shown("Options Menu"));

            Do("press Cancel", "press Submit");
            Assert.Equal("0000000000", Digits("hiScore_digit_"));
            Do("press Menu Down", "press Menu Right");
            // After the reset skin 1 is locked again, so Right from skin 0 lands on skin 2.
            Assert.True(Shown("skin 2"));
        }

        [Fact]
        public void ANewSkinIsAnnouncedBeforeTheMainMenu()
        {
            OpenMenu();
            Game.LoadScene(1, 0);
            // The score of 201 is entered through Game directly, so the flag that the announcement
            // reads is set before the menu loads again.
            Game.EnterHiScore(201);
            Game.LoadScene(0);
            Engine.RunFrame();
            Assert.True(Shown("Skin Announce"));
            Assert.False(Shown("Map Announce"));
            Assert.False(Shown("Main"));
            Assert.False(Shown("Cursor"));
            Do("press Cancel");
            Assert.True(Shown("Main"));
            // Dismissing the announcement with Cancel also clears the flag.
            Assert.False(Game.AnnounceNewSkin);
        }
    }
}
