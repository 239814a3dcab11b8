using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Example;
using NasuPinball;
using UnityEngine;
using Xunit;

// The tests share the game's static state, the engine's scene, input and time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the program's scenes through its own console commands and frame loop.
    /// </summary>
    internal static class Play
    {
        [ModuleInitializer]
        internal static void PointSavedDataAtAFreshFolder()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "pinball-tests-" + Guid.NewGuid().ToString("N"));
            Scenes.Register();
        }

        /// <summary>
        /// Carries out console commands, each of which must succeed.
        /// </summary>
        internal static void Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Assert.Null(Program.Execute(command, TextWriter.Null));
            }
        }

        /// <summary>
        /// Reports that the ball hits Bumper 1 so many times, a point each.
        /// </summary>
        internal static void HitBumper(int times)
        {
            for (int i = 0; i < times; i++)
            {
                Do("hit Bumper 1");
            }
        }

        /// <summary>
        /// Opens the menu, as a return from a game with skin 0 does, with map 0's hi-score set.
        /// </summary>
        internal static void OpenMenu(int hiScore = 0)
        {
            Engine.QuitRequested = false;
            Game.LoadScene(1, 0);
            Game.EnterHiScore(hiScore, true);
            Game.AnnounceNewSkin = false;
            Game.LoadScene(0, 0);
            Engine.RunFrame();
        }

        /// <summary>
        /// Plays map 0 from the menu, with skin 1 unlocked and chosen when asked, and runs the
        /// countdown.
        /// </summary>
        internal static void OpenTable(int skin = 0)
        {
            OpenMenu(skin == 1 ? 201 : 0);
            Do("press Submit", "press Menu Down");
            if (skin == 1)
            {
                Do("press Menu Right");
            }
            Do("press Menu Down", "press Submit", "frames 120");
        }

        internal static T Get<T>(string name)
        {
            return GameObject.Find(name).GetComponent<T>();
        }

        internal static bool Shown(string name)
        {
            return GameObject.Find(name) != null;
        }

        internal static bool Playing(string name)
        {
            return Get<AudioSource>(name).isPlaying;
        }

        /// <summary>
        /// The digits shown by the objects named prefix 0, prefix 1 and so on.
        /// </summary>
        internal static string Digits(string prefix)
        {
            return string.Concat(Engine.Hierarchy().Where(item => item.name.StartsWith(prefix)).Select(item => item.GetComponent<SpriteRenderer>().sprite.name.Last()));
        }

        internal static NasuPinball.Nasu.NasuMap Map
        {
            get => Get<NasuPinball.Nasu.NasuMap>("Nasu Map");
        }

        internal static Rigidbody2D Ball
        {
            get => UnityEngine.Object.FindObjectsOfType<Pinball>().Last().GetComponent<Rigidbody2D>();
        }
    }
}
