/*
 * Shows lives and score as rows of sprite digits taken from a digit atlas. The first Update builds
 * both rows by copying a hidden template object, and the Lives and Score setters store the value
 * and then rewrite the digits. Each digit slot takes one decimal place, most significant first,
 * after the value is clamped to what the row can hold. Only slots whose value changed are written,
 * unless updateAll is passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// Lives and Score counter script.
    /// </summary>
    public class CounterLivesScore : GameMapComponent
    {
        [SerializeField]
        private GameObject digitAtlasObject;
        /// <summary>
        /// Read from digitAtlasObject on the first Update and given to the template and to every
        /// copy.
        /// </summary>
        DigitAtlas digitAtlas;

        private int lives = 3;
        private int score;

        [SerializeField]
        private int livesDigitLength = 2;
        [SerializeField]
        private int scoreDigitLength = 9;

        [SerializeField]
        private Vector3 livesOffset;
        [SerializeField]
        private Vector3 scoreOffset;

        /// <summary>
        /// Both lists stay empty until the first Update builds the digits, so counter updates
        /// before then draw nothing. The lives row is redrawn on the next frame, while the score
        /// row waits for its next change.
        /// </summary>
        private List<GameObject> livesDigitList = new List<GameObject>();
        private List<GameObject> scoreDigitList = new List<GameObject>();

        /// <summary>
        /// lateStart makes the first Update build the rows, and updateLivesCounterLater then makes
        /// the second Update draw the lives.
        /// </summary>
        bool lateStart = true;
        bool updateLivesCounterLater = false;

        /// <summary>
        /// The lives.
        /// </summary>
        public int Lives
        {
            get => lives;
            set
            {
                lives = value;
                UpdateLivesCounter();
            }
        }
        /// <summary>
        /// The score.
        /// </summary>
        public int Score
        {
            get => score;
            set
            {
                score = value;
                UpdateScoreCounter();
            }
        }
        /// <summary>
        /// The update lives counter later.
        /// </summary>
        public bool UpdateLivesCounterLater { get => updateLivesCounterLater; }

        protected override void ComponentStart()
        {

        }
        private void Update()
        {
            if (lateStart)
            {
                digitAtlas = digitAtlasObject.GetComponent<DigitAtlas>();

                // Only x is non-zero: digit i sits at the offset minus 0.8·i along local x, so
                // digit 0, the most significant, is at the offset itself.
                Vector3 scaleVector = new Vector3(0.8f, 0, 0);
                GameObject digitSource = new GameObject("digit_source");
                SpriteRenderer digitSourceRenderer = digitSource.AddComponent<SpriteRenderer>();
                digitSourceRenderer.flipX = true;
                Digit digitSourceComponent = digitSource.AddComponent<Digit>();
                digitSourceComponent.SetParent(digitAtlas);
                digitSourceComponent.SetSkin(-1);

                for (int i = 0; i < livesDigitLength; i++)
                {
                    GameObject digit = GameObject.Instantiate(digitSource);
                    digit.name = "lives_digit_" + Convert.ToString(i);
                    digit.transform.SetParent(transform);
                    digit.transform.localPosition = livesOffset + (-i *scaleVector);
                    digit.transform.localEulerAngles = new Vector3(-90, 0, 0);
                    digit.GetComponent<Digit>().SetParent(digitAtlas);
                    livesDigitList.Add(digit);
                }
                for (int i = 0; i < scoreDigitLength; i++)
                {
                    GameObject digit = GameObject.Instantiate(digitSource);
                    digit.name = "score_digit_" + Convert.ToString(i);
                    digit.transform.SetParent(transform);
                    digit.transform.localPosition = scoreOffset + (-i * scaleVector);
                    digit.transform.localEulerAngles = new Vector3(-90, 0, 0);
                    digit.GetComponent<Digit>().SetParent(digitAtlas);
                    scoreDigitList.Add(digit);
                }
                updateLivesCounterLater = true;
                // The template is hidden once it has been copied, so only the copies stay visible.
                digitSource.SetActive(false);
                lateStart = false;
            }
            else if (updateLivesCounterLater)
            {
                updateLivesCounterLater = false;
                UpdateLivesCounter();
            }
        }
        /// <summary>
        /// Updates the lives counter.
        /// </summary>
        public void UpdateLivesCounter(bool updateAll = false)
        {
            // The clamp fits the value to the row: with 2 digits, lives stay within 0 to 99, so -1
            // shows as 00 and 150 as 99.
            int finalLives = (int)Mathf.Clamp(lives, 0, Mathf.Pow(10, livesDigitLength) - 1);
            for (int i = 0; i < livesDigitList.Count; i++)
            {
                GameObject digit = livesDigitList[i];
                Digit digitComponent = digit.GetComponent<Digit>();

                // Index i reads the place 10^(count-i-1): for 37 in two digits, i=0 gives
                // floor(37/10)%10 = 3 and i=1 gives 37%10 = 7.
                byte value = (byte)(Mathf.FloorToInt(finalLives / Mathf.Pow(10, livesDigitList.Count - i - 1)) % 10);
                // Unchanged digits are skipped unless updateAll is true.
                if (value != digitComponent.Value || updateAll)
                {
                    digitComponent.Value = value;
                }
            }
        }
        /// <summary>
        /// Updates the score counter.
        /// </summary>
        public void UpdateScoreCounter(bool updateAll = false)
        {
            // The score is drawn times 100, so the last two digits always read 00. With 9 digits
            // the score is clamped to 10^7-1, so 12 shows as 000001200.
            int finalScore = (int)Mathf.Clamp(score, 0, Mathf.Pow(10, scoreDigitLength - 2) - 1) * 100;
            for (int i = 0; i < scoreDigitList.Count; i++)
            {
                GameObject digit = scoreDigitList[i];
                Digit digitComponent = digit.GetComponent<Digit>();

                // Same place-value split: a score of 12, stored as 1200, gives 0,0,0,0,0,1,2,0,0
                // from index 0 to 8.
                byte value = (byte)(Mathf.FloorToInt(finalScore / Mathf.Pow(10, scoreDigitList.Count - i - 1)) % 10);
                if (value != digitComponent.Value || updateAll)
                {
                    digitComponent.Value = value;
                }
            }
        }
    }
}
