using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// Main class for any given map in Nasu Pinball.
    /// </summary>
    public abstract class GameMap : MonoBehaviour
    {
        [SerializeField]
        protected GameObject pinballSource;
        [SerializeField]
        protected BoxCollider2D bounds;
        [SerializeField]
        protected Vector3 pinballSpawnpoint;

        [SerializeField]
        protected GameObject pauseMenuObject;
        [SerializeField]
        protected GameObject textReady;
        [SerializeField]
        protected GameObject textGo;
        [SerializeField]
        protected GameObject textGameOver;
        [SerializeField]
        protected GameObject coverScreen;
        [SerializeField]
        protected GameObject cursor;

        protected Piston piston;
        protected Bumper[] bumperArray;
        protected Slingshot[] slingshotArray;
        protected LeftFlipper[] leftFlipperArray;
        protected RightFlipper[] rightFlipperArray;
        /// <summary>
        /// Every ball currently on the table. Losing the last one costs a life.
        /// </summary>
        protected List<Pinball> pinballList = new List<Pinball>();
        protected int score = 0;
        protected int lives = 3;
        protected CounterLivesScore livesAndScoreCounter;
        protected Menu pauseMenu;

        /// <summary>
        /// -1 means this timer is not running.
        /// </summary>
        protected int gameOverTimer = -1;
        /// <summary>
        /// Counts Update frames: "Ready" at 120, "Go" at 60, and play starts at 0.
        /// </summary>
        protected int startingTimer = 120;
        protected int pinballSpawnTimer = 0;

        /// <summary>
        /// While true, FixedUpdate does nothing, so physics input stays off until Start has
        /// finished.
        /// </summary>
        protected bool calculating = true;

        protected bool gameOver = false;

        protected int cursorIndex = 0;

        protected AudioSource gameOverAudioSource;
        protected AudioSource deathAudioSource;
        protected AudioSource cursorAudioSource;
        [SerializeField]
        protected AudioSource submitAudioSource;
        [SerializeField]
        protected AudioSource cancelAudioSource;

        /// <summary>
        /// Can the bounce sound be played twice if both flippers hit at the same frame?
        /// </summary>
        protected abstract bool CanPlayAllFlipperSounds { get; }

        /// <summary>
        /// The piston controller.
        /// </summary>
        public Piston Piston
        {
            get => piston;
        }
        /// <summary>
        /// The bumper array.
        /// </summary>
        public Bumper[] BumperArray
        {
            get => bumperArray;
        }
        /// <summary>
        /// The slingshot array.
        /// </summary>
        public Slingshot[] SlingshotArray
        {
            get => slingshotArray;
        }
        /// <summary>
        /// The left flipper array.
        /// </summary>
        public LeftFlipper[] LeftFlipperArray
        {
            get => leftFlipperArray;
        }
        /// <summary>
        /// The right flipper array.
        /// </summary>
        public RightFlipper[] RightFlipperArray
        {
            get => rightFlipperArray;
        }
        /// <summary>
        /// Returns the current state of the pinball list.
        /// </summary>
        public List<Pinball> PinballList
        {
            get => pinballList;
        }
        /// <summary>
        /// The game score.
        /// </summary>
        public int Score
        {
            get => score;
            set
            {
                // The counter is redrawn only when the value really changes.
                if (value != score) //sets only when there is a difference
                {
                    livesAndScoreCounter.Score = value;
                } 
                score = value;
            }
        }
        /// <summary>
        /// The number of lives.
        /// </summary>
        public int Lives
        {
            get => lives;
            set
            {
                if (value != lives) //sets only when there is a difference
                {
                    livesAndScoreCounter.Lives = value;
                }
                lives = value;
            }
        }
        private void Start()
        {
            #region getting and instantiating objects
            // Everything is looked up before MapStart, so subclasses can use the arrays and the
            // counter.
            pauseMenu = pauseMenuObject.GetComponent<Menu>();
            piston = GetComponentInChildren<Piston>();
            bumperArray = GetComponentsInChildren<Bumper>();
            slingshotArray = GetComponentsInChildren<Slingshot>();
            leftFlipperArray = GetComponentsInChildren<LeftFlipper>();
            rightFlipperArray = GetComponentsInChildren<RightFlipper>();

            livesAndScoreCounter = GetComponentInChildren<CounterLivesScore>();

            GameObject pinball = GameObject.Instantiate(pinballSource);
            pinball.transform.position = pinballSpawnpoint;
            pinball.SetActive(true);
            pinballList.Add(pinball.GetComponent<Pinball>());
            #endregion

            #region getting audiosources
            gameOverAudioSource = textGameOver.GetComponent<AudioSource>();
            // MapBounds may be inactive, so inactive children are included in the search.
            deathAudioSource = GetComponentInChildren<MapBounds>(true).AudioSourceComponent;
            cursorAudioSource = cursor.GetComponent<AudioSource>();
            #endregion

            #region volume adjustment
            float bgmVolume = Game.BgmVolume / 100f, sfxVolume = Game.SfxVolume / 100f;

            // Audio sources on the map object itself are treated as music and use the BGM volume.
            foreach (AudioSource audioSource in GetComponents<AudioSource>())
            {
                audioSource.volume = bgmVolume;
            }
            gameOverAudioSource.volume = bgmVolume;

            cursorAudioSource.volume = sfxVolume;
            submitAudioSource.volume = sfxVolume;
            cancelAudioSource.volume = sfxVolume;
            #endregion

            SetSkin(Game.SkinIndex);

            // MapStart runs after the skin is set, so items created there keep their own skin
            // handling.
            MapStart();

            calculating = false;

            // The game starts paused behind the cover screen during the Ready/Go countdown; the
            // pause menu is not shown.
            Pause(false);
            textReady.SetActive(true);
        }
        private void Update()
        {
            // The one-frame press is read here, as a physics step can miss it; like FixedUpdate,
            // this waits for the map to start and does nothing while paused.
            if (!calculating && !Game.IsPaused && Input.GetButtonDown("Pause"))
            {
                Pause(true);
            }

            // The countdown is counted in Update frames, not physics steps, so it keeps running
            // while the game is paused.
            if (startingTimer > 0)
            {
                startingTimer--;
                if (startingTimer == 60)
                {
                    textReady.SetActive(false);
                    textGo.SetActive(true);
                }
                else if (startingTimer <= 0)
                {
                    textGo.SetActive(false);
                    Resume();
                    StartMusic();
                }
            }

            // After game over, the main menu loads once the game-over jingle has finished.
            if (gameOver)
            {
                if (!gameOverAudioSource.isPlaying)
                {
                    Game.Resume();
                    Game.LoadScene(0);
                }
            }
            if (pauseMenuObject.activeSelf)
            {
                PauseMenuUpdater();
            }
        }
        private void FixedUpdate()
        {
            if (!calculating)
            {
                #region piston/flipper controller
                if (!piston.IsCalculating)
                {
                    PistonController();
                }
                FlipperController();
                #endregion
                #region pinball spawn timer
                // A new ball appears 120 physics steps after the last one is lost. If the lives
                // have gone below 0, the game ends instead.
                if (pinballSpawnTimer > 0)
                {
                    pinballSpawnTimer--;
                    if (pinballSpawnTimer <= 0)
                    {
                        // Zero lives still gives a ball; only a negative count ends the game.
                        if (lives >= 0)
                        {
                            GameObject pinball = GameObject.Instantiate(pinballSource);
                            pinball.transform.position = pinballSpawnpoint;
                            pinball.SetActive(true);
                            pinballList.Add(pinball.GetComponent<Pinball>());
                        }
                        else
                        {
                            GameOver();
                        }
                    }
                }
                #endregion

                MapFixedUpdate();
            }

        }
        /// <summary>
        /// Called when a pinball exits the game field.
        /// </summary>
        /// <param name="collision"></param>
        public void ExitTrigger(Collider2D collision)
        {
            Pinball pinball = collision.gameObject.GetComponent<Pinball>();
            
            if(pinball != null && pinballList.Contains(pinball))
            {
                // This is the last ball if it is the only one in the list, checked before it is
                // removed.
                bool lastBall = pinballList.Count < 2;

                // The subclass hook runs while the ball is still in the list and not yet
                // destroyed.
                ExitPinball(pinball, lastBall);

                pinballList.Remove(pinball);
                Destroy(pinball.gameObject);
                if (lastBall)
                {
                    deathAudioSource.Play();
                    Lives--;
                    pinballSpawnTimer = 120;
                    // The high score is recorded and the music stopped now; the game-over screen
                    // follows when the spawn timer runs out.
                    if(lives < 0)
                    {
                        Game.EnterHiScore(score);
                        StopMusic();
                    }
                }
            }
            // This runs for every object that leaves the bounds, pinball or not.
            ExitObject(collision.gameObject);
        }
        /// <summary>
        /// The piston controller.
        /// </summary>
        protected virtual void PistonController()
        {
            if (Input.GetButton("Plunger") && piston.CanCompress())
            {
                piston.Compress();
            }
            else if (piston.CanDecompress())
            {
                piston.Decompress();
            }
        }
        /// <summary>
        /// The flipper controller.
        /// </summary>
        protected virtual void FlipperController()
        {
            foreach (LeftFlipper currentFlipper in leftFlipperArray)
            {
                // Each flipper gets full strength (1) while its own button or the both-flippers
                // button is held, and 0 otherwise.
                bool flipperPlaySound = currentFlipper.Flip(Input.GetButton("Left Flipper") || Input.GetButton("Both Flippers") ? 1 : 0);
                if (flipperPlaySound)
                {
                    if (CanPlayAllFlipperSounds)
                    {
                        currentFlipper.AudioSourceComponent.Play();
                    }
                    else
                    {
                        // In single-sound mode the first left flipper's source plays the sound,
                        // even for right flippers.
                        leftFlipperArray[0].AudioSourceComponent.Play();
                    }
                }

            }
            foreach (RightFlipper currentFlipper in rightFlipperArray)
            {
                bool flipperPlaySound = currentFlipper.Flip(Input.GetButton("Right Flipper") || Input.GetButton("Both Flippers") ? 1 : 0);
                if (flipperPlaySound)
                {
                    if (CanPlayAllFlipperSounds)
                    {
                        currentFlipper.AudioSourceComponent.Play();
                    }
                    else
                    {
                        leftFlipperArray[0].AudioSourceComponent.Play();
                    }
                }
            }
        }
        /// <summary>
        /// Pauses the game.
        /// </summary>
        /// <param name="showPauseMenu">Shows the pause menu or the cover screen.</param>
        protected void Pause(bool showPauseMenu)
        {
            coverScreen.SetActive(true);
            if (showPauseMenu)
            {
                submitAudioSource.Play();
                pauseMenuObject.SetActive(true);
            }
            MapPause(showPauseMenu);
            // The map's own pause hook runs before the global pause.
            Game.Pause();
        }
        /// <summary>
        /// Resumes the game.
        /// </summary>
        protected void Resume()
        {
            coverScreen.SetActive(false);
            pauseMenuObject.SetActive(false);
            MapResume();
            Game.Resume();
        }
        /// <summary>
        /// Shows the game over menu and gets the score.
        /// </summary>
        protected void GameOver()
        {
            Pause(false);
            textGameOver.SetActive(true);
            gameOverAudioSource.Play();
            gameOver = true;
            MapGameOver();
        }
        /// <summary>
        /// Custom function to run when game over calls.
        /// </summary>
        protected virtual void MapGameOver()
        {

        }
        /// <summary>
        /// Sets the sprite skin to the instances' local sprites.
        /// </summary>
        /// <param name="skinIndex"></param>
        protected void SetSkin(int skinIndex)
        {
            foreach (LocalSkinStorage spriteStorage in GetComponentsInChildren<LocalSkinStorage>(true))
            {
                spriteStorage.SetSkin(skinIndex);
            }

            MapSetSkin(skinIndex);
        }
        /// <summary>
        /// Custom function to run when the skin is set.
        /// </summary>
        /// <param name="skinIndex"></param>
        protected virtual void MapSetSkin(int skinIndex)
        {

        }
        /// <summary>
        /// Loads the main menu.
        /// </summary>
        protected virtual void LoadingMainMenu()
        {

        }
        /// <summary>
        /// Pause menu updater.
        /// </summary>
        protected virtual void PauseMenuUpdater()
        {
            if (Input.GetButtonDown("Menu Up") || Input.GetButtonDown("Menu Down"))
            {
                cursorAudioSource.Play();
                if (Input.GetButtonDown("Menu Up"))
                {
                    // Adding Count before taking the modulo wraps from 0 to the last item instead
                    // of going negative.
                    cursorIndex = (cursorIndex - 1 + pauseMenu.Count) % pauseMenu.Count;
                    ResetCursorPosition();
                }
                if (Input.GetButtonDown("Menu Down"))
                {
                    cursorIndex = (cursorIndex + 1) % pauseMenu.Count;
                    ResetCursorPosition();
                }
            }

            if (Input.GetButtonDown("Submit"))
            {
                // The last menu item is the one that quits to scene 0.
                if (cursorIndex == pauseMenu.Count -1)
                {
                    StopMusic();
                    cancelAudioSource.Play();
                    Game.Resume();
                    Game.LoadScene(0, -1);
                }
                else
                {
                    submitAudioSource.Play();
                    Resume();
                }
            }
            else if (Input.GetButtonDown("Cancel"))
            {
                // Cancel resumes play and also moves the cursor back to the first item for the
                // next time the menu opens.
                if (cursorIndex != 0)
                {
                    cursorIndex = 0;
                    ResetCursorPosition();
                }
                submitAudioSource.Play();
                Resume();
            }
        }
        /// <summary>
        /// Resets the pause menu cursor position.
        /// </summary>
        protected void ResetCursorPosition()
        {
            GameObject currentPauseObject = pauseMenu[cursorIndex];
            Sprite currentPauseSprite = currentPauseObject.GetComponent<SpriteRenderer>().sprite;
            // The cursor is placed to the left of the item: at the sprite's centre, then back by
            // half of the item's width and half of the cursor's width.
            cursor.transform.position = currentPauseObject.transform.position + currentPauseSprite.bounds.center - new Vector3(currentPauseSprite.bounds.extents.x, 0) - new Vector3(cursor.GetComponent<SpriteRenderer>().sprite.bounds.extents.x, 0);
        }
        /// <summary>
        /// Runs when any pinball exits the map.
        /// </summary>
        /// <param name="pinball"></param>
        /// <param name="lastBall"></param>
        protected virtual void ExitPinball(Pinball pinball, bool lastBall)
        {

        }
        /// <summary>
        /// Runs when any gameobject exits the map.
        /// </summary>
        /// <param name="gameObject"></param>
        protected virtual void ExitObject(GameObject gameObject)
        {

        }

        protected abstract void MapPause(bool showPauseMenu);
        protected abstract void MapResume();
        protected abstract void MapStart();
        protected abstract void MapFixedUpdate();
        protected abstract void StartMusic();
        protected abstract void StopMusic();

        /// <summary>
        /// Runs when a pinball enters a score lane.
        /// </summary>
        /// <param name="scoreLane"></param>
        /// <param name="pinball"></param>
        public virtual void PinballEnterScoreLane(ScoreLane scoreLane, Pinball pinball)
        {
            Score += scoreLane.Points;
        }
        /// <summary>
        /// Runs when a pinball exits a score lane.
        /// </summary>
        /// <param name="scoreLane"></param>
        /// <param name="pinball"></param>
        public virtual void PinballExitScoreLane(ScoreLane scoreLane, Pinball pinball)
        {

        }
        /// <summary>
        /// Runs when a pinball enters a hoop.
        /// </summary>
        /// <param name="hoop"></param>
        /// <param name="pinball"></param>
        public virtual void PinballEnterHoop(Hoop hoop, Pinball pinball)
        {
            Score += hoop.Points;
        }
        /// <summary>
        /// Runs when a pinball exits a hoop.
        /// </summary>
        /// <param name="hoop"></param>
        /// <param name="pinball"></param>
        public virtual void PinballExitHoop(Hoop hoop, Pinball pinball)
        {
        
        }
    }
}
