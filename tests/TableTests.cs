/*
 * Tests the nasu table by driving it through console commands and counted frames, then checking
 * which objects are shown, which sounds play, the score, the lives and the digit sprites. Most
 * tests start from OpenTable, which runs the whole countdown first. The countdown test and the
 * mixer-group test walk the same menu path by hand so they can stop partway through it.
 */
using NasuPinball;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>
    /// The game's jobs on the "nasu" table that the program builds, played from the menu.
    /// </summary>
    public class TableTests
    {
        [Fact]
        public void CountdownShowsReadyThenGoThenStartsPlay()
        {
            OpenMenu();
            // Submit, Down, Down, Submit starts map 0 with skin 0, the same path OpenTable takes.
            Do("press Submit", "press Menu Down", "press Menu Down", "press Submit", "frames 59");
            Assert.True(Shown("Ready"));
            Assert.True(Shown("Cover"));
            Assert.True(Game.IsPaused);
            // Ready lasts 60 frames and Go another 60, so play starts on frame 120, the count
            // OpenTable waits.
            Do("frames 1");
            Assert.True(Shown("Go"));
            Assert.False(Shown("Ready"));
            Do("frames 59");
            Assert.True(Game.IsPaused);
            Assert.False(Playing("Nasu Map"));
            Do("frames 1");
            Assert.False(Shown("Go"));
            Assert.False(Shown("Cover"));
            Assert.False(Game.IsPaused);
            Assert.True(Playing("Nasu Map"));
        }

        [Fact]
        public void PlungerCompressesWhileHeldAndLaunchesOverFiveFrames()
        {
            OpenTable();
            Piston piston = Get<Piston>("Plunger");
            Do("hold Plunger", "frames 30");
            // Scale falls from its rest value of 2 by 0.03 a frame, so 30 frames give 2 - 0.9 =
            // 1.1. After 70 frames it would be -0.1, but it stops at 0.2, with the end position at
            // 0.1.
            Assert.Equal(1.1f, piston.GetActualScale(), 3);
            Do("frames 40");
            Assert.Equal(0.2f, piston.GetActualScale(), 3);
            Assert.Equal(0.1f, piston.GetRelativeEndPos(), 3);

            Do("release Plunger", "frames 1");
            Assert.True(Playing("Plunger"));
            // On release the end position climbs 0.18 a frame: 0.1, then 0.28, then 0.46, and it
            // reaches 1.0 after five frames in all.
            Assert.Equal(0.28f, piston.GetRelativeEndPos(), 3);
            // Holding again in the middle of a release does not compress.
            Do("hold Plunger", "frames 1", "release Plunger");
            Assert.Equal(0.46f, piston.GetRelativeEndPos(), 3);
            Do("frames 3");
            Assert.Equal(2f, piston.GetActualScale(), 3);
            Assert.Equal(1f, piston.GetRelativeEndPos(), 3);
        }

        [Fact]
        public void FlippersTurnWhileTheirButtonsAreHeld()
        {
            OpenTable();
            Flipper left = Get<Flipper>("Left Flipper"), right = Get<Flipper>("Right Flipper");
            Do("hold Left Flipper", "frames 5");
            // Through five held frames the flipper stays still and silent; it turns and plays its
            // sound on the sixth.
            Assert.False(Playing("Left Flipper"));
            Do("frames 1");
            Assert.Equal(-40, left.GetRotation());
            Assert.Equal(0, right.GetRotation());
            Assert.True(Playing("Left Flipper"));

            Do("release Left Flipper", "hold Right Flipper", "frames 10");
            Assert.Equal(0, left.GetRotation());
            Assert.Equal(40, right.GetRotation());
            Do("release Right Flipper", "hold Both Flippers", "frames 10");
            Assert.Equal(-40, left.GetRotation());
            Assert.Equal(40, right.GetRotation());
            Do("release Both Flippers", "frames 10");
            Assert.Equal(0, right.GetRotation());
        }

        [Fact]
        public void BumperScoresAPointAndPushesTheBallAway()
        {
            OpenTable();
            Do("hit Bumper 1");
            Assert.Equal(1, Map.Score);
            // The display shows the score with two trailing zeroes, so a score of 1 reads as 100.
            Assert.Equal("000000100", Digits("score_digit_"));
            Do("frames 1");
            Assert.True(Playing("Bumper 1"));
            // The push is applied on the frame after the hit, not by the hit command itself.
            Assert.True(Ball.velocity.x > 0.5f);
        }

        [Fact]
        public void APartWhoseSoundHasNoMixerGroupStillStartsAndScores()
        {
            OpenMenu();
            Do("press Submit", "press Menu Down", "press Menu Down", "press Submit");
            // The mixer group is cleared before the countdown runs, so the table must start and
            // play that source without one.
            Get<AudioSource>("Bumper 1").outputAudioMixerGroup = null;
            Do("frames 120", "hit Bumper 1", "frames 1");
            Assert.Equal(1, Map.Score);
            Assert.True(Playing("Bumper 1"));
        }

        [Fact]
        public void SlingshotsPushTheBallTowardTheMiddle()
        {
            OpenTable();
            Do("hit Left Slingshot", "frames 1");
            Assert.True(Playing("Left Slingshot"));
            // The push sets the sideways speed rather than adding to it: two right hits in one
            // frame still give -0.65. Slingshots score nothing.
            Assert.Equal(0.65f, Ball.velocity.x, 2);
            Do("hit Right Slingshot", "hit Right Slingshot", "frames 1");
            Assert.Equal(-0.65f, Ball.velocity.x, 2);
            Assert.Equal(0, Map.Score);
        }

        [Fact]
        public void LanesScoreOnTheWayDownAndUnlockTheHoopForOnePassAtATime()
        {
            OpenTable();
            // Neither the lane pass made straight after the start nor the hoop pass after it
            // scores anything.
            Do("enter Lane 1", "exit Lane 1", "frames 1", "enter Hoop", "exit Hoop");
            Assert.Equal(0, Map.Score);
            Do("frames 30", "enter Lane 1", "exit Lane 1");
            Assert.Equal(1, Map.Score);
            Assert.True(Playing("Lane 1"));
            Do("frames 30", "enter Hoop", "exit Hoop");
            // Once 30 frames have passed, the lane scores 1 and the hoop pass after it scores 5,
            // making 6.
            Assert.Equal(6, Map.Score);
            Assert.True(Playing("Hoop"));

            // Losing the ball clears the unlock, so a later hoop pass scores nothing.
            Do("exit Bounds", "frames 120", "enter Hoop", "exit Hoop");
            Assert.Equal(6, Map.Score);
        }

        [Fact]
        public void EggplantAppearsAfterItsDelayDriftsDownAndIsTaken()
        {
            OpenTable();
            int frames = 0;
            while (!Shown("Eggplant") && frames < 6000)
            {
                Do("frames 1");
                frames++;
            }
            // The eggplant must appear between frame 600 and frame 5341 (89 × 60 + 1).
            Assert.InRange(frames, 600, 89 * 60 + 1);
            float height = Get<Transform>("Eggplant").position.y;
            Do("frames 10");
            // It sinks 0.05 a frame, so ten frames lower it by 0.5.
            Assert.Equal(height - 0.5f, Get<Transform>("Eggplant").position.y, 3);

            Do("enter Eggplant");
            Assert.Equal(5, Map.Score);
            Assert.False(Shown("Eggplant"));
            Assert.True(Playing("Eggplant Sound"));
            Do("frames 1");
            // Taking it scores 5 and spawns a 500 sprite in the skin's art. The sprite is gone 60
            // frames later.
            Assert.Equal("500 nes", Get<SpriteRenderer>("500(Clone)").sprite.name);
            Do("frames 59");
            Assert.False(Shown("500(Clone)"));
        }

        [Fact]
        public void BonusEggplantComesEachHundredPointsWithALifeOrDriftsOff()
        {
            OpenTable();
            HitBumper(100);
            Do("frames 1");
            // A score of 100 brings the bonus eggplant by the next frame.
            Assert.True(Shown("Bonus Eggplant"));
            Do("enter Bonus Eggplant");
            Assert.Equal(105, Map.Score);
            // Taking it adds 5 points and a life, raising the lives from 3 to 4. The 1up sprite
            // appears 30 frames later.
            Assert.Equal(4, Map.Lives);
            Assert.Equal("04", Digits("lives_digit_"));
            Assert.True(Shown("500(Clone)"));
            Do("frames 29");
            Assert.False(Shown("1up(Clone)"));
            Do("frames 1");
            Assert.True(Shown("1up(Clone)"));

            HitBumper(95);
            Do("frames 600");
            // After 95 more hits the score is 200 and a second bonus eggplant appears. Left alone,
            // it is still there after 600 frames but gone within the next 45.
            Assert.True(Shown("Bonus Eggplant"));
            Do("frames 45");
            Assert.False(Shown("Bonus Eggplant"));
        }

        [Fact]
        public void LosingTheLastLifeSavesTheHiScoreAndEndsTheGame()
        {
            OpenTable();
            HitBumper(201);
            Do("exit Bounds");
            Assert.True(Playing("Bounds"));
            Assert.Equal("02", Digits("lives_digit_"));
            // Once the ball is lost there is no Pinball in the scene, so Last in Ball throws. A
            // new ball appears 120 frames later.
            Assert.Throws<System.InvalidOperationException>(() => Ball);
            Do("frames 120");
            Assert.NotNull(Ball);
            Do("exit Bounds", "frames 120", "exit Bounds", "frames 120");
            Assert.Equal("00", Digits("lives_digit_"));
            // With the lives down to 0 the hi-score is still unsaved; only the next loss saves 201
            // and stops the music.
            Assert.Equal(0, Game.GetHiScore(0));

            Do("exit Bounds");
            Assert.Equal(201, Game.GetHiScore(0));
            Assert.False(Playing("Nasu Map"));
            Do("frames 119");
            Assert.False(Shown("Game Over"));
            Do("frames 1");
            // Game Over appears 120 frames after the last loss, and the menu returns 122 frames
            // after that.
            Assert.True(Shown("Game Over"));
            Assert.True(Playing("Game Over"));
            Do("frames 110");
            Assert.Equal("nasu", Engine.SceneName);
            Do("frames 12");
            Assert.Equal("menu", Engine.SceneName);
            Assert.True(Shown("Skin Announce"));
            Do("press Submit", "press Submit");
            // The hi-score reads 201 with two trailing zeroes once two Submits have passed the
            // skin announcement.
            Assert.Equal("0000020100", Digits("hiScore_digit_"));
        }

        [Fact]
        public void PauseMenuStopsPlayResumesAndQuitsToTheMenuWithTheSkinPlayed()
        {
            OpenTable();
            Do("press Pause");
            Assert.True(Shown("Pause Menu"));
            Assert.True(Shown("Cover"));
            Assert.True(Game.IsPaused);
            Do("press Menu Down");
            Assert.True(Playing("Cursor"));
            // In the pause menu, Menu Down moves the cursor to y = 1 and plays its sound. Submit
            // on the top entry resumes, and so does Cancel.
            Assert.Equal(1, Get<Transform>("Cursor").position.y);
            Do("press Menu Up", "press Submit");
            Assert.False(Shown("Pause Menu"));
            Assert.False(Game.IsPaused);

            Do("press Pause", "press Cancel");
            Assert.False(Game.IsPaused);
            AudioSource music = Get<AudioSource>("Nasu Map");
            // The second entry quits to the menu, stopping the music and clearing the pause.
            Do("press Pause", "press Menu Down", "press Submit");
            Assert.False(music.isPlaying);
            Assert.Equal("menu", Engine.SceneName);
            Assert.False(Game.IsPaused);
            Do("press Submit");
            Assert.True(Shown("skin 0"));
            Assert.False(Shown("skin 2"));
        }

        [Fact]
        public void SkinOneShowsTheSnesArtAndSkinZeroTheNesArt()
        {
            // OpenTable(1) sets a hi-score of 201 first, which unlocks skin 1, then picks it.
            OpenTable(1);
            Assert.Equal("table snes", Get<MeshRenderer>("Table").material.name);
            Assert.StartsWith("snes", Get<SpriteRenderer>("score_digit_0").sprite.name);
            HitBumper(100);
            Do("frames 1", "enter Bonus Eggplant", "frames 1");
            Assert.Equal("500 snes", Get<SpriteRenderer>("500(Clone)").sprite.name);

            OpenTable(0);
            Assert.Equal("table nes", Get<MeshRenderer>("Table").material.name);
            Assert.StartsWith("nes", Get<SpriteRenderer>("lives_digit_0").sprite.name);
        }
    }
}
