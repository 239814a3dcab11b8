using System.Collections.Generic;
using NasuPinball;
using NasuPinball.Nasu;
using UnityEngine;
using UnityEngine.Audio;

namespace Example
{
    /// <summary>
    /// Scene 1, "nasu": map 0's table under the object with NasuMap, and the prefabs it copies.
    /// </summary>
    public static class NasuScene
    {
        public static void Build()
        {
            Scenes.CameraAndMixer(8, out AudioMixerGroup sfx, out AudioMixerGroup bgm);

            // The prefabs are active themselves, so that their copies come out active, but sit
            // under an inactive holder, so that they don't run.
            GameObject prefabs = Scenes.Make("Prefabs", null, 0, 0, null, false);
            GameObject ball = Scenes.Make("Ball", prefabs.transform, 0, 0);
            Scenes.Set(ball.AddComponent<Pinball>(), "root", Scenes.Make("Ball Root", ball.transform, 0, 0, "ball"));
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<CircleCollider2D>();
            // Named "500" and "1up": TableTests look up their copies as "500(Clone)" and
            // "1up(Clone)".
            GameObject popup500 = Scenes.SkinnedSprite("500", prefabs.transform, 0, 0, "500");
            popup500.AddComponent<EggplantGet>();
            GameObject popup1up = Scenes.SkinnedSprite("1up", prefabs.transform, 0, 0, "1up");
            popup1up.AddComponent<EggplantGet>();

            GameObject map = Scenes.Make("Nasu Map", null, 0, 0);
            Transform table = map.transform;
            Scenes.Sound(map, bgm, "nasu music", 60, true);

            GameObject tableObject = Scenes.Make("Table", table, 0, 0);
            tableObject.AddComponent<MeshRenderer>();
            // List order follows the skin index: skin 0 gives "table nes" and skin 1 "table snes",
            // as TableTests check.
            Scenes.Set(tableObject.AddComponent<LocalMaterialStorage>(), "materialStorage", new List<Material> { new Material("table nes"), new Material("table snes") });

            GameObject plunger = Scenes.Make("Plunger", table, 5, -6);
            GameObject spring = Scenes.Make("Spring", plunger.transform, 0, 0, "spring");
            // A y-scale of 2 is the spring at rest; TableTests expect it to shrink to 0.2 while
            // held and return to 2 after a launch.
            spring.transform.localScale = new Vector3(1, 2, 1);
            GameObject end = Scenes.Make("Plunger End", plunger.transform, 0, 1, "plunger end");
            // Kinematic, so gravity and collisions don't push the plunger end.
            end.AddComponent<Rigidbody2D>().isKinematic = true;
            Scenes.Set(plunger.AddComponent<Piston>(), "spring", spring, "end", end);
            Scenes.Sound(plunger, sfx, "launch", 0.5f);

            Flipper<LeftFlipper>("Left Flipper", table, -2, sfx);
            Flipper<RightFlipper>("Right Flipper", table, 2, sfx);
            Part<Bumper, CircleCollider2D>("Bumper 1", table, -1.5f, 2, "bumper", sfx);
            Part<Bumper, CircleCollider2D>("Bumper 2", table, 1.5f, 2, "bumper", sfx);
            // Slingshot pushes along (-cos, sin) of its angle: 150 degrees points right, 30 left.
            Scenes.Set(Part<Slingshot, EdgeCollider2D>("Left Slingshot", table, -3, -3, "slingshot", sfx), "slingAngle", 150f);
            Scenes.Set(Part<Slingshot, EdgeCollider2D>("Right Slingshot", table, 3, -3, "slingshot", sfx), "slingAngle", 30f);
            Part<ScoreLane, BoxCollider2D>("Lane 1", table, -2, 5, "lane", sfx);
            Part<ScoreLane, BoxCollider2D>("Lane 2", table, 2, 5, "lane", sfx);
            Part<Hoop, CircleCollider2D>("Hoop", table, 0, 4, "hoop", sfx);
            Eggplant("Eggplant", table, false, popup500, popup1up, sfx);
            Eggplant("Bonus Eggplant", table, true, popup500, popup1up, sfx);

            GameObject counter = Scenes.Make("Counter", table, 0, 0);
            Scenes.Set(counter.AddComponent<CounterLivesScore>(), "digitAtlasObject", Scenes.DigitAtlas(counter.transform),
                "livesOffset", new Vector3(-3, 7), "scoreOffset", new Vector3(6, 7));

            // No sprite. Its sound is the one TableTests expect when the ball leaves the table.
            MapBounds bounds = Part<MapBounds, BoxCollider2D>("Bounds", table, 0, 0, null, sfx);
            GameObject pauseMenu = Scenes.Menu("Pause Menu", table, false, "Resume", "Quit");
            GameObject cursor = Scenes.Make("Cursor", pauseMenu.transform, -1.75f, 2, ">");
            Scenes.Sound(cursor, sfx, "cursor", 0.1f);
            GameObject gameOver = Scenes.Make("Game Over", table, 0, 0, "game over", false);
            Scenes.Sound(gameOver, bgm, "game over jingle", 2);

            // Fields are named by string, as in MenuScene, so renaming a NasuMap field is not
            // caught at compile time.
            Scenes.Set(map.AddComponent<NasuMap>(), "pinballSource", ball, "bounds", bounds.GetComponent<BoxCollider2D>(),
                "pinballSpawnpoint", new Vector3(5, -4.5f), "pauseMenuObject", pauseMenu, "cursor", cursor,
                "textReady", Scenes.Make("Ready", table, 0, 0, "ready", false), "textGo", Scenes.Make("Go", table, 0, 0, "go", false),
                "textGameOver", gameOver, "coverScreen", Scenes.Make("Cover", table, 0, 0, "cover", false),
                "submitAudioSource", Scenes.Sound(Scenes.Make("Submit Sound", table, 0, 0), sfx, "submit", 0.3f),
                "cancelAudioSource", Scenes.Sound(Scenes.Make("Cancel Sound", table, 0, 0), sfx, "cancel", 0.3f));
        }

        /// <summary>
        /// A map component with its collider, its sprite and its own sound.
        /// </summary>
        private static T Part<T, TCollider>(string name, Transform table, float x, float y, string spriteName, AudioMixerGroup sfx) where T : GameMapComponent, new() where TCollider : Collider2D, new()
        {
            GameObject part = Scenes.Make(name, table, x, y, spriteName);
            part.AddComponent<TCollider>();
            // The clip is the lower-cased object name, so "Bumper 1" plays "bumper 1" and "Left
            // Slingshot" plays "left slingshot".
            Scenes.Sound(part, sfx, name.ToLowerInvariant(), 0.3f);
            // T goes on last, so the collider and the sound are already on the object when it is
            // added.
            return part.AddComponent<T>();
        }

        private static void Flipper<T>(string name, Transform table, float x, AudioMixerGroup sfx) where T : Flipper, new()
        {
            // Every flipper sits at y -6. Its sprite is the lower-cased name, for example "left
            // flipper".
            GameObject flipper = Scenes.Make(name, table, x, -6, name.ToLowerInvariant());
            flipper.AddComponent<Rigidbody2D>().isKinematic = true;
            flipper.AddComponent<HingeJoint2D>();
            Scenes.Sound(flipper, sfx, "flip", 0.2f);
            flipper.AddComponent<T>();
        }

        private static void Eggplant(string name, Transform table, bool isBonus, GameObject popup500, GameObject popup1up, AudioMixerGroup sfx)
        {
            // Starts hidden. TableTests expect the plain eggplant to show between 600 and 5341
            // frames into play, and the bonus one after each 100 points.
            GameObject eggplant = Scenes.Make(name, table, 0, 0, name.ToLowerInvariant(), false);
            eggplant.AddComponent<Rigidbody2D>().isKinematic = true;
            eggplant.AddComponent<CircleCollider2D>();
            // The sound sits on an object of its own, which stays active when the eggplant goes.
            Scenes.Set(eggplant.AddComponent<Eggplant>(), "isBonus", isBonus, "sprite500", popup500, "sprite1up", popup1up,
                "eggplantSource", Scenes.Sound(Scenes.Make(name + " Sound", table, 0, 0), sfx, "eggplant get", 0.5f));
        }
    }
}
