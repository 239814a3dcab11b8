/*
 * Tests the static Game class with no loaded scene; only the StrChar test builds a few game
 * objects. State lives in Game's static members and in savedgames.bubsy under
 * Application.persistentDataPath, and both outlast a single test. Most tests therefore change that
 * state through Game or by writing the file, call Game.Init(null) to read it back, and only then
 * assert.
 */
using System.IO;
using NasuPinball;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules of src/Game.cs, EnumConversions and the text atlases, which need no scene.
    /// </summary>
    public class GameRulesTests
    {
        [Fact]
        public void HiScoresAreSavedReadBackAndUnlockTheSkinAbove200()
        {
            Game.LoadScene(1, 0);
            // The test expects a true second argument to drop earlier scores. Later, 201 followed
            // by 200 with true leaves the best at 200, so the skin locks again.
            Game.EnterHiScore(150, true);
            Game.EnterHiScore(100);
            // Init re-reads the save file, so the asserts below check what reached the disk, not
            // only what is in memory.
            Game.Init(null);
            // Index 0 is expected to hold the best score: 150 wins over the later 100.
            Assert.Equal(150, Game.GetHiScore(0));
            Assert.False(Game.SnesNasuUnlocked);

            // 201 is the smallest score that unlocks the skin; the step at 200 shows the limit is
            // strictly above 200.
            Game.EnterHiScore(201);
            Assert.True(Game.SnesNasuUnlocked);
            Assert.True(Game.AnnounceNewSkin);
            // AnnounceNewSkin is static, so it is cleared here rather than left set for other
            // tests.
            Game.AnnounceNewSkin = false;

            Game.EnterHiScore(200, true);
            Assert.False(Game.SnesNasuUnlocked);
            Game.EnterHiScore(300, true);
            Game.ResetHiScores();
            // Reading back after ResetHiScores shows that the reset also reached the file.
            Game.Init(null);
            Assert.Equal(0, Game.GetHiScore(0));
            Assert.False(Game.SnesNasuUnlocked);
        }

        [Theory]
        [InlineData(1, 300)]
        [InlineData(-1, 0)]
        [InlineData(2, 0)]
        public void ASaveFileIsReadOnlyWhenItsCountFits(int count, int expected)
        {
            // BinaryWriter writes each int as four little-endian bytes, so the file is a count
            // followed by one score of 300. A count of 1 fits that score; -1 and 2 do not, and are
            // expected to read as no scores.
            using (BinaryWriter writer = new BinaryWriter(File.Create(Application.persistentDataPath + "/savedgames.bubsy")))
            {
                writer.Write(count);
                writer.Write(300);
            }
            Game.Init(null);
            Assert.Equal(expected, Game.GetHiScore(0));
            // The unlock follows the score that was read: 300 > 200 unlocks, 0 does not.
            Assert.Equal(expected > 200, Game.SnesNasuUnlocked);
        }

        [Fact]
        public void ASaveFileTooShortForItsCountReadsAsNoScores()
        {
            // Two bytes are fewer than the four that the count alone takes. Init is expected to
            // give 0 here instead of throwing.
            File.WriteAllBytes(Application.persistentDataPath + "/savedgames.bubsy", new byte[] { 1, 0 });
            Game.Init(null);
            Assert.Equal(0, Game.GetHiScore(0));
        }

        [Fact]
        public void SavedVolumesAreReadBackByInit()
        {
            Game.SaveVolume(30, 60);
            Game.Init(null);
            Assert.Equal(30, Game.SfxVolume);
            Assert.Equal(60, Game.BgmVolume);
        }

        [Fact]
        public void CanonicalModuloWrapsNegativeValues()
        {
            // The result stays in 0..m-1, unlike C#'s %, which gives -1 for -1 % 3; here -1 wraps
            // to 2.
            Assert.Equal(2, Game.CanonicalModulo(-1, 3));
            Assert.Equal(0, Game.CanonicalModulo(-3, 3));
            Assert.Equal(1, Game.CanonicalModulo(4, 3));
            // The float overload wraps the same way: -0.5 mod 2 is 1.5, compared to 4 decimal
            // places.
            Assert.Equal(1.5f, Game.CanonicalModulo(-0.5f, 2f), 4);
        }

        [Fact]
        public void GetVectorFromAxisGivesTheUnitVectorOfEachAxis()
        {
            Assert.Equal(Vector3.right, EnumConversions.GetVectorFromAxis(Axis.x));
            Assert.Equal(Vector3.left, EnumConversions.GetVectorFromAxis(Axis.x, true));
            Assert.Equal(Vector3.up, EnumConversions.GetVectorFromAxis(Axis.y));
            Assert.Equal(Vector3.down, EnumConversions.GetVectorFromAxis(Axis.y, true));
            Assert.Equal(Vector3.forward, EnumConversions.GetVectorFromAxis(Axis.z));
            Assert.Equal(Vector3.back, EnumConversions.GetVectorFromAxis(Axis.z, true));
        }

        [Fact]
        public void StrCharTakesTheAtlasSpriteOfTheCurrentSkin()
        {
            GameObject letters = new GameObject("Char Atlas");
            CharAtlas charAtlas = letters.AddComponent<CharAtlas>();
            // Each atlas gets one sprite array per skin, so a sprite's name shows both the skin
            // and the character that StrChar picked.
            Example.Scenes.Set(charAtlas, "nesAtlas", Atlas("nes", CharAtlas.GetSequence()), "snesAtlas", Atlas("snes", CharAtlas.GetSequence()));
            GameObject digits = new GameObject("Digit Atlas");
            DigitAtlas digitAtlas = digits.AddComponent<DigitAtlas>();
            Example.Scenes.Set(digitAtlas, "nesAtlas", Atlas("nes", DigitAtlas.GetSequence()), "snesAtlas", Atlas("snes", DigitAtlas.GetSequence()));
            GameObject text = new GameObject("Text");
            SpriteRenderer renderer = text.AddComponent<SpriteRenderer>();
            StrChar strChar = text.AddComponent<StrChar>();
            strChar.SetParents(charAtlas, digitAtlas);

            // The second argument of LoadScene picks the skin: 0 gives the "nes" sprites here, and
            // 1 gives the "snes" sprites below.
            Game.LoadScene(0, 0);
            // Lower case is expected to map to the upper-case sprite: 'b' shows "nes B".
            strChar.Value = 'b';
            Assert.Equal("nes B", renderer.sprite.name);
            strChar.Value = '7';
            Assert.Equal("nes 7", renderer.sprite.name);
            // A character found in neither atlas leaves the previous sprite in place, so "nes 7"
            // stays.
            strChar.Value = '#';
            Assert.Equal("nes 7", renderer.sprite.name);
            // A space clears the sprite to null instead of keeping the last one.
            strChar.Value = ' ';
            Assert.Null(renderer.sprite);

            Game.LoadScene(0, 1);
            strChar.Value = 'z';
            Assert.Equal("snes Z", renderer.sprite.name);
        }

        private static Sprite[] Atlas(string skin, string sequence)
        {
            Sprite[] sprites = new Sprite[sequence.Length];
            for (int i = 0; i < sequence.Length; i++)
            {
                // Only the name matters to the asserts; 8 pixels at 8 per unit makes each sprite
                // one unit square.
                sprites[i] = new Sprite(skin + " " + sequence[i], 8, 8, 8);
            }
            return sprites;
        }
    }
}
