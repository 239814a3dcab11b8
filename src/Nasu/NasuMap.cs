/*
 * Adds the Nasu map's rules to the shared GameMap loop. A normal eggplant reappears at a random
 * spot after a random delay. A bonus eggplant is released each time the score reaches another 100.
 * A hoop locks whenever a ball is lost and unlocks 30 steps after a downward score-lane entry.
 * MapStart finds both eggplants and locks the hoop, MapFixedUpdate counts the timers down, and
 * Eggplant calls back through RemoveEggplant and Sprite1upSetup.
 */
using System;
using UnityEngine;

namespace NasuPinball.Nasu
{
    /// <summary>
    /// Nasu's game map script.
    /// </summary>
    public class NasuMap : GameMap
    {
        GameObject eggplant;
        GameObject eggplantBonus;
        Hoop hoop;
        int eggplantTimer = 0;
        /// <summary>
        /// Raised by 100 per release. A score that jumps past several thresholds re-places the same
        /// bonus eggplant once per step until nextBonus passes it.
        /// </summary>
        int nextBonus = 100;
        System.Random randomizer = new System.Random();
        int spriteTimer;
        Vector3 spriteSpawnPoint;
        /// <summary>
        /// With false, any flipper that fires plays only the first left flipper's sound.
        /// </summary>
        protected override bool CanPlayAllFlipperSounds { get => false; }
        protected override void MapPause(bool showPauseMenu)
        {

        }
        protected override void MapResume()
        {

        }
        protected override void MapStart()
        {
            foreach (Eggplant item in GetComponentsInChildren<Eggplant>(true))
            {
                if (item.IsBonus)
                {
                    eggplantBonus = item.gameObject;
                }
                else
                {
                    eggplant = item.gameObject;
                }
            }
            hoop = GetComponentInChildren<Hoop>();
            hoop.Lock();
            RandomizeTimer();
        }
        protected override void MapFixedUpdate()
        {
            if (eggplantTimer > 0)
            {
                eggplantTimer--;
            }
            else if (!eggplant.activeSelf)
            {
                // Next(-42, 58) gives -42 to 57, and integer division by 10 turns that into a
                // whole x from -4 to 5.
                eggplant.transform.localPosition = new Vector3(randomizer.Next(-42, 58) / 10, 1.2f, -16);
                eggplant.SetActive(true);
            }

            if (score >= nextBonus)
            {
                nextBonus += 100;
                // Next(-80, 32) divided by 10 the same way gives a whole z from -8 to 3.
                eggplantBonus.transform.localPosition = new Vector3(16, 1.2f, randomizer.Next(-80, 32)/10);
                eggplantBonus.SetActive(true);
            }

            if (spriteTimer > 0)
            {
                spriteTimer--;
                if (spriteTimer <= 0)
                {
                    GameObject sprite1up = Instantiate(eggplantBonus.GetComponent<Eggplant>().Sprite1up);
                    sprite1up.transform.SetParent(transform);
                    sprite1up.transform.localPosition = spriteSpawnPoint;
                    sprite1up.transform.localEulerAngles = eggplantBonus.transform.localEulerAngles;
                }
            }
        }
        protected override void ExitPinball(Pinball pinball, bool lastBall)
        {
            hoop.Lock();
        }
        void RandomizeTimer()
        {
            // Next(10, 90) gives 10 to 89, so the delay is 600 to 5340 physics steps.
            eggplantTimer = randomizer.Next(10, 90) * 60;
        }
        /// <summary>
        /// Removes an Eggplant on current map.
        /// </summary>
        /// <param name="gameObject"></param>
        public void RemoveEggplant(GameObject gameObject)
        {
            // Only the normal eggplant restarts the delay; the bonus one returns only through the
            // score threshold.
            if(gameObject == eggplant)
            {
                RandomizeTimer();
            }
            gameObject.SetActive(false);
        }
        public override void PinballEnterScoreLane(ScoreLane scoreLane, Pinball pinball)
        {
            if (pinball.GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                Score += scoreLane.Points;
                scoreLane.AudioSourceComponent.Play();
                hoop.Unlock(30);
            }
        }
        public override void PinballEnterHoop(Hoop hoop, Pinball pinball)
        {
            // A hit on a locked hoop gives no points but schedules an unlock 30 steps later.
            if (hoop.ScoreLock)
            {
                hoop.Unlock(30);
            }
            else
            {
                Score += hoop.Points;
                hoop.AudioSourceComponent.Play();
            }
        }
        protected override void StartMusic()
        {
            GetComponent<AudioSource>().Play();
        }
        protected override void StopMusic()
        {
            GetComponent<AudioSource>().Stop();
        }

        /// <summary>
        /// Sprite 1up setup.
        /// </summary>
        /// <param name="spawnPos"></param>
        public void Sprite1upSetup(Vector3 spawnPos)
        {
            spriteSpawnPoint = spawnPos;
            // The 1up sprite appears 30 steps after the pickup, at the same spot as the score
            // sprite.
            spriteTimer = 30;
        }
    }
}
