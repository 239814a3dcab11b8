/*
 * Runs the title screen as a state machine over menu screens. Start clones a hidden digit template
 * into volume and hi-score counters, restores the last map and skin, and opens any pending skin or
 * map announcement before the main menu. Each frame, Update reads menu input: vertical input moves
 * cursorIndex, horizontal input changes the map, the skin or a pending volume, and Submit or
 * Cancel switch screens through SetCurrentMenu. SetCurrentMenu swaps the visible screen, resets
 * the cursor and refreshes the counters. MainMenuState values double as indices into
 * menuObjectArray and menuArray, so the array order in Start must follow the enum.
 */
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace NasuPinball
{
	public class MainMenu : MonoBehaviour
	{
		#region members

		/// <summary>
		/// Forces both volume counters to redraw on the first visit to the volume screen, even when
		/// the stored volumes equal the initial 0 of the pending values.
		/// </summary>
		protected bool firstTimeVolume = true;

		[SerializeField]
		protected GameObject digitAtlasObject;
		protected DigitAtlas digitAtlas;

		[SerializeField]
		protected GameObject mainMenuObject;
		[SerializeField]
		protected GameObject startMenuObject;
		[SerializeField]
		protected GameObject optionsMenuObject;
		[SerializeField]
		protected GameObject volumeMenuObject;
		[SerializeField]
		protected GameObject resetHiscoreMenuObject;
		[SerializeField]
		protected GameObject mapAnnounceMenuObject;
		[SerializeField]
		protected GameObject skinAnnounceMenuObject;

		/// <summary>
		/// Indexed by MainMenuState value, from main (0) to mapAnnounce (6); the announce screens
		/// have objects here but no entry in menuArray.
		/// </summary>
		protected GameObject[] menuObjectArray;
		protected Menu mainMenu;
		protected Menu startMenu;
		protected Menu optionsMenu;
		protected Menu volumeMenu;
		protected Menu resetHiscoreMenu;
		protected Menu[] menuArray;

		[SerializeField]
		protected GameObject cursor;

		[SerializeField]
		protected List<MapOption> mapOptionList;

		protected MainMenuState state = MainMenuState.main;
		public MainMenuState State
		{
			get { return state; }
		}

		/// <summary>
		/// SetCursorIndex bounds this by the current menu's option count and pins it to 0 on
		/// screens without a Menu.
		/// </summary>
		protected int cursorIndex = 0;
		protected int mapIndex = 0;
		public MapOption CurrentMapOption
		{
			get
			{
				if (mapOptionList.Count > 0)
				{
					return mapOptionList[mapIndex];
				}
				return null;
			}
		}

		/// <summary>
		/// Skin chosen within the current map; SetMapIndex resets it to 0.
		/// </summary>
		protected int skinIndex = 0;
		/// <summary>
		/// Pending volumes edited on the volume screen and clamped to 0–100. They reach Game only
		/// when row 2 is submitted, and they are reloaded from Game each time that screen opens.
		/// </summary>
		protected int tempSfxVolume = 0;
		protected int tempBgmVolume = 0;

		protected Vector3 cameraDefaultPos = new Vector3(0f, 0f, -10f);

		/// <summary>
		/// Ten hi-score digits; UpdateHiScoreDisplay keeps the last two at 0.
		/// </summary>
		protected GameObject[] hiScoreDigitArray = new GameObject[10];
		protected GameObject[] volumeSfxDigitArray = new GameObject[3];
		protected GameObject[] volumeBgmDigitArray = new GameObject[3];

		/// <summary>
		/// Static, so a chosen alternate title stays in effect for later MainMenu instances in the
		/// same run.
		/// </summary>
		protected static int altIndex;
		#region title
		[SerializeField]
		protected GameObject[] inputCharListObjectArray;
		[SerializeField]
		protected GameObject[] titleObjectArray;
		#endregion

		#region Audio
		[SerializeField]
		protected AudioMixer mixer;

		protected AudioSource cursorAudioSource;
		[SerializeField]
		protected AudioSource submitAudioSource;
		[SerializeField]
		protected AudioSource cancelAudioSource;
		#endregion

		protected GameObject digitSource;

		#endregion

		/// <summary>
		/// Serializable so each map's GUI object and its skin objects can be set in the inspector;
		/// the indexer and Count read the skin list.
		/// </summary>
		[Serializable]
		public class MapOption
		{
			[SerializeField]
			protected GameObject guiObject;
			[SerializeField]
			protected List<GameObject> skinOptionList;

			public GameObject GuiObject
			{
				get { return guiObject; }
			}
			public List<GameObject> SkinOptionList
			{
				get { return skinOptionList; }
			}
			public GameObject this[int index]
			{
				get { return skinOptionList[index]; }
			}
			public int Count
			{
				get { return skinOptionList.Count; }
			}
		}

		#region methods

		/// <summary>
		/// Awake runs before Start, so Game is initialised with the mixer before Start reads its
		/// skin, map and volume values.
		/// </summary>
		private void Awake()
		{
			Game.Init(mixer);
		}

		void Start()
		{
			digitAtlas = digitAtlasObject.GetComponent<DigitAtlas>();

			mainMenu = mainMenuObject.GetComponent<Menu>();
			startMenu = startMenuObject.GetComponent<Menu>();
			optionsMenu = optionsMenuObject.GetComponent<Menu>();
			volumeMenu = volumeMenuObject.GetComponent<Menu>();
			resetHiscoreMenu = resetHiscoreMenuObject.GetComponent<Menu>();

			menuObjectArray = new GameObject[] { mainMenuObject, startMenuObject, optionsMenuObject, volumeMenuObject, resetHiscoreMenuObject, skinAnnounceMenuObject, mapAnnounceMenuObject };
			menuArray = new Menu[] { mainMenu, startMenu, optionsMenu, volumeMenu, resetHiscoreMenu };

			// The template digit is configured once and then cloned; each clone gets the atlas
			// again after instantiation.
			digitSource = new GameObject("digit_source");
			digitSource.AddComponent<SpriteRenderer>();
			Digit sourceDigit = digitSource.AddComponent<Digit>();
			sourceDigit.SetParent(digitAtlas);
			sourceDigit.SetSkin(Game.SkinIndex);

			//create volume digits
			for (int i = 0; i < volumeSfxDigitArray.Length; i++)
			{
				GameObject digit = Instantiate(digitSource);
				digit.transform.SetParent(volumeMenuObject.transform);
				digit.name = "sfx_digit_" + Convert.ToString(i);
				// Digits sit 0.8 apart, with SFX on the row at y 1 and BGM above it at y 2.
				digit.transform.localPosition = new Vector3(0.4f + 0.8f * i, 1f, 0f);
				digit.GetComponent<Digit>().SetParent(digitAtlas);
				volumeSfxDigitArray[i] = digit;
			}
			for (int i = 0; i < volumeBgmDigitArray.Length; i++)
			{
				GameObject digit = Instantiate(digitSource);
				digit.transform.SetParent(volumeMenuObject.transform);
				digit.name = "bgm_digit_" + Convert.ToString(i);
				digit.transform.localPosition = new Vector3(0.4f + 0.8f * i, 2f, 0f);
				digit.GetComponent<Digit>().SetParent(digitAtlas);
				volumeBgmDigitArray[i] = digit;
			}

			//create hi-score digits
			for (int i = 0; i < hiScoreDigitArray.Length; i++)
			{
				GameObject digit = Instantiate(digitSource);
				digit.transform.SetParent(startMenuObject.transform);
				digit.name = "hiScore_digit_" + Convert.ToString(i);
				// Ten digits run from x -3.6 to 3.6 in steps of 0.8.
				digit.transform.localPosition = new Vector3(-3.6f + 0.8f * i, -3f, 0f);
				digit.GetComponent<Digit>().SetParent(digitAtlas);
				hiScoreDigitArray[i] = digit;
			}

			// The template is hidden only after cloning, so the clones are created active.
			digitSource.SetActive(false);

			cursorAudioSource = cursor.GetComponent<AudioSource>();

			// Needs cursorAudioSource, which is fetched on the line above.
			UpdateVolumes();
			
			SetSkin(Game.SkinIndex);
			// The map is set before the skin because SetMapIndex resets skinIndex to 0; the
			// reverse order would lose the restored skin.
			SetMapIndex(Game.LastMapIndex);
			SetSkinIndex(Game.LastSkinIndex, true);

			// A pending skin announcement comes first; Update chains to the map announcement once
			// it is dismissed.
			if (Game.AnnounceNewSkin)
			{
				SetCurrentMenu(MainMenuState.skinAnnounce);
			}
			else if (Game.AnnounceNewMap)
			{
				SetCurrentMenu(MainMenuState.mapAnnounce);
			}
			else
			{
				SetCurrentMenu(MainMenuState.main);
			}

			// While no alternate is chosen, each Start has a 1 in 256 chance to pick one from
			// indices 1 to Length - 1. With four title objects, altMax is 3, rand.Next(3) gives
			// 0–2, and altIndex becomes 1–3.
			if (altIndex <= 0)
			{
				System.Random rand = new System.Random();
				if (rand.Next(256) == 0)
				{
					int altMax = titleObjectArray.Length - 1;
					altIndex = rand.Next(altMax) + 1;
				}
			}

			if (altIndex > 0)
			{
				titleObjectArray[0].SetActive(false);
				titleObjectArray[altIndex].SetActive(true);
			}
		}

		private void Update()
		{
			// Announce screens have no Menu, so they skip navigation and react only to Submit or
			// Cancel in the else branch.
			if (IsMenu())
			{
				// Plays one cursor sound per frame, even when several directions are pressed
				// together.
				if (Input.GetButtonDown("Menu Up") || Input.GetButtonDown("Menu Down") || Input.GetButtonDown("Menu Left") || Input.GetButtonDown("Menu Right"))
				{
					cursorAudioSource.Play();
				}

				if (Input.GetButtonDown("Menu Up"))
				{
					SetCursorIndex(cursorIndex - 1);
				}
				if (Input.GetButtonDown("Menu Down"))
				{
					SetCursorIndex(cursorIndex + 1);
				}

				if (Input.GetButtonDown("Menu Left"))
				{
					MoveCursorHorizontally(-1);
				}
				if (Input.GetButtonDown("Menu Right"))
				{
					MoveCursorHorizontally(+1);
				}

				if (Input.GetButtonDown("Submit"))
				{
					// Main screen rows: 0 opens start, 1 opens options, and any other row quits.
					if (state == MainMenuState.main)
					{
						if (cursorIndex == 0)
						{
							submitAudioSource.Play();
							SetCurrentMenu(MainMenuState.start);
						}
						else if (cursorIndex == 1)
						{
							submitAudioSource.Play();
							SetCurrentMenu(MainMenuState.options);
						}
						else
						{
							cancelAudioSource.Play();
							Application.Quit();
						}
					}
					else if (state == MainMenuState.start)
					{
						// Rows 0 and 1 of the start screen are the map and skin selectors, changed
						// with left and right; only row 2 launches the game.
						if (cursorIndex == 2)
						{
							// Stops this object's background music source, whose volume
							// UpdateVolumes sets from the BGM setting.
							gameObject.GetComponent<AudioSource>().Stop();
							Game.LoadScene(mapIndex + 1, skinIndex);
						}
					}
					else if (state == MainMenuState.options)
					{
						submitAudioSource.Play();
						if (cursorIndex == 0)
						{
							SetCurrentMenu(MainMenuState.volume);
						}
						else if (cursorIndex == 1)
						{
							SetCurrentMenu(MainMenuState.resetHiscores);
						}
						else
						{
							SetCurrentMenu(MainMenuState.main);
						}
					}
					else if (state == MainMenuState.volume && cursorIndex > 1)
					{
						if (cursorIndex == 2)
						{
							submitAudioSource.Play();
							Game.SaveVolume(tempSfxVolume, tempBgmVolume);
							UpdateVolumes();
						}
						else
						{
							cancelAudioSource.Play();
						}
						SetCurrentMenu(MainMenuState.options);
					}
					else if (state == MainMenuState.resetHiscores)
					{
						// Row 0 confirms the reset; any other row returns without change.
						if (cursorIndex == 0)
						{
							cancelAudioSource.Play();
							Game.ResetHiScores();
						}
						else
						{
							submitAudioSource.Play();
						}
						SetCurrentMenu(MainMenuState.options);
					}
				}
				// Cancel backs out one level; on the main screen it only plays the sound.
				if (Input.GetButtonDown("Cancel"))
				{
					cancelAudioSource.Play();
					if (state == MainMenuState.start || state == MainMenuState.options)
					{
						SetCurrentMenu(MainMenuState.main);
					}
					else if (state == MainMenuState.volume || state == MainMenuState.resetHiscores)
					{
						SetCurrentMenu(MainMenuState.options);
					}
				}
			}
			else if (Input.GetButtonDown("Submit") || Input.GetButtonDown("Cancel"))
			{
				submitAudioSource.Play();
				if (state == MainMenuState.skinAnnounce)
				{
					Game.AnnounceNewSkin = false;
					if (Game.AnnounceNewMap)
					{
						SetCurrentMenu(MainMenuState.mapAnnounce);
					}
					else
					{
						SetCurrentMenu(MainMenuState.main);
					}
				}
				else if (state == MainMenuState.mapAnnounce)
				{
					Game.AnnounceNewMap = false;
					SetCurrentMenu(MainMenuState.main);
				}
				else
				{
					SetCurrentMenu(MainMenuState.main);
				}
			}
		}

		/// <summary>
		/// currentState stands for the present state; the result is false for the two announce
		/// screens, which have no entry in menuArray.
		/// </summary>
		public bool IsMenu(MainMenuState menuState = MainMenuState.currentState)
		{
			MainMenuState outputState = (menuState == MainMenuState.currentState ? state : menuState);
			return outputState != MainMenuState.skinAnnounce && outputState != MainMenuState.mapAnnounce && outputState != MainMenuState.currentState;
		}

		/// <summary>
		/// Adds the sprite's local bounds to the world position, giving the left edge at the
		/// sprite's vertical centre; rotation and scale are not applied.
		/// </summary>
		Vector3 GetCenterLeftOfSprite(GameObject gameObject)
		{
			Sprite sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
			return gameObject.transform.position + sprite.bounds.center - new Vector3(sprite.bounds.extents.x, 0f);
		}

		/// <summary>
		/// Returns null for announce screens, so callers must handle a missing Menu.
		/// </summary>
		public Menu GetMenu(MainMenuState menuState = MainMenuState.currentState)
		{
			return IsMenu(menuState) ?
					menuArray[(int)(menuState == MainMenuState.currentState ? state : menuState)] : null;
		}

		/// <summary>
		/// Unlike GetMenu, this also returns the announce screen objects; currentState resolves to
		/// state first.
		/// </summary>
		GameObject GetMenuObject(MainMenuState menuState = MainMenuState.currentState)
		{
			MainMenuState outputState = (menuState == MainMenuState.currentState ? state : menuState);
			return (outputState == MainMenuState.currentState ? null : menuObjectArray[(int)(outputState)]);
		}

		/// <summary>
		/// Order matters here. The old screen is hidden using the old state, and state is assigned
		/// before SetCursorIndex because that method reads the current Menu through state.
		/// </summary>
		void SetCurrentMenu(MainMenuState nextState)
		{
			if (Camera.main != null)
			{
				Camera.main.transform.position = cameraDefaultPos;
			}
			SetMenuObjectActive(false, state);
			SetMenuObjectActive(true, nextState);
			cursor.SetActive(IsMenu(nextState));
			state = nextState;
			SetCursorIndex(0);

			if (nextState == MainMenuState.volume)
			{
				// Pending values are reloaded from Game, so unsaved edits are dropped; each
				// counter redraws only when its value changed or on the first visit.
				if (firstTimeVolume || tempSfxVolume != Game.SfxVolume)
				{
					tempSfxVolume = Game.SfxVolume;
					UpdateSfxVolumeDisplay();
				}
				if (firstTimeVolume || tempBgmVolume != Game.BgmVolume)
				{
					tempBgmVolume = Game.BgmVolume;
					UpdateBgmVolumeDisplay();
				}

				firstTimeVolume = false;
			}
			else if (nextState == MainMenuState.start)
			{
				// Refreshes the hi-score for the selected map each time the start screen opens.
				UpdateHiScoreDisplay();
			}
		}

		void SetMenuObjectActive(bool active, MainMenuState menuState = MainMenuState.currentState)
		{
			GameObject menuObject = GetMenuObject(menuState);
			if (menuObject != null)
			{
				menuObject.SetActive(active);
			}
		}

		void SetCursorIndex(int index)
		{
			Menu menu = GetMenu();
			// Reduces index with Game.CanonicalModulo over the menu's option count, then moves the
			// cursor to the chosen option.
			cursorIndex = menu != null ? Game.CanonicalModulo(index, menu.Count) : 0;
			ResetCursorPosition();
		}

		void ResetCursorPosition()
		{
			Menu menu = GetMenu();
			GameObject selectedOptionObject = null;
			// Start rows 0 and 1 point at whichever map GUI object or skin object is currently
			// shown, rather than at fixed option entries.
			if (state == MainMenuState.start && cursorIndex < 2)
			{
				if (cursorIndex == 1)
				{
					if (CurrentMapOption != null)
					{
						selectedOptionObject = CurrentMapOption[skinIndex];
					}

				}
				else if (CurrentMapOption != null)
				{
					selectedOptionObject = CurrentMapOption.GuiObject;
				}

			}
			else if (menu != null && menu.Count > cursorIndex)
			{
				selectedOptionObject = menu[cursorIndex];
			}

			// Subtracting the cursor's half-width puts its right edge on the option's left edge;
			// with no target, the cursor goes to the origin.
			cursor.transform.position = (selectedOptionObject != null ?
				GetCenterLeftOfSprite(selectedOptionObject) - new Vector3(cursor.GetComponent<SpriteRenderer>().sprite.bounds.extents.x, 0f) :
				Vector3.zero);

			Camera camera = Camera.main;
			if (camera != null && menu != null)
			{
				// Scrolls only when the menu's span exceeds the view height, and the camera y
				// follows the cursor, clamped so the view stays inside MinY..MaxY. Example: MinY
				// -8, MaxY 4 and size 5 give a span of 12 > 10, so a cursor at y -7 is clamped
				// into [-3, -1] and the camera sits at -3.
				if (Mathf.Abs(menu.MinY) + Mathf.Abs(menu.MaxY) > camera.orthographicSize * 2f)
				{
					camera.transform.position = new Vector3(cameraDefaultPos.x, Mathf.Clamp(cursor.transform.position.y,
						menu.MinY + camera.orthographicSize, menu.MaxY - camera.orthographicSize), cameraDefaultPos.z);
				}
			}
		}

		void SetMapIndex(int index)
		{
			if (mapOptionList.Count > 0)
			{
				// The same index after reduction does nothing, leaving the skin and hi-score
				// untouched.
				int canonicalIndex = Game.CanonicalModulo(index, mapOptionList.Count);
				if (mapIndex != canonicalIndex)
				{
					// Hides the old map's GUI and its active skin before switching. The new map
					// must have at least one skin, since skin 0 is shown.
					mapOptionList[mapIndex].GuiObject.SetActive(false);
					mapOptionList[mapIndex][skinIndex].SetActive(false);
					mapOptionList[canonicalIndex].GuiObject.SetActive(true);
					mapIndex = canonicalIndex;
					// The new map opens on its first skin.
					skinIndex = 0;
					CurrentMapOption[skinIndex].SetActive(true);
					ResetCursorPosition();

					UpdateHiScoreDisplay();
				}
			}
		}

		void SetSkinIndex(int index, bool resetCursorPosition = true)
		{
			if (mapOptionList.Count > 0 && CurrentMapOption.Count > 0)
			{
				// Skin 1 of map 0 is skipped while it is locked, in the direction of the move, so
				// index 1 becomes 2 from skin 0 and 0 from skin 2.
				if(mapIndex == 0 && index == 1 && !Game.SnesNasuUnlocked)
				{
					index += index < skinIndex ? -1 : 1;
				}

				// Reduces the index with Game.CanonicalModulo over the map's skin count, then
				// swaps which skin object is active.
				int canonicalIndex = Game.CanonicalModulo(index, CurrentMapOption.Count);
				if(skinIndex != canonicalIndex)
				{
					mapOptionList[mapIndex][skinIndex].SetActive(false);
					mapOptionList[mapIndex][canonicalIndex].SetActive(true);
					skinIndex = canonicalIndex;
					if (resetCursorPosition)
					{
						ResetCursorPosition();
					}
				}
			}
		}

		void MoveCursorHorizontally(int increment)
		{
			if (state == MainMenuState.start)
			{
				if (cursorIndex == 0)
				{
					SetMapIndex(mapIndex + increment);
				}
				else if (cursorIndex == 1)
				{
					SetSkinIndex(skinIndex + increment);
				}
			}
			else if (state == MainMenuState.volume)
			{
				// Row 1 is SFX and row 0 is BGM, matching the BGM counter drawn above the SFX one.
				// Values stop at 0 and 100 and redraw only on a change.
				if (cursorIndex == 1)
				{
					int newSfxVolume = Mathf.Clamp(tempSfxVolume + increment, 0, 100);
					if (tempSfxVolume != newSfxVolume)
					{
						tempSfxVolume = newSfxVolume;
						UpdateSfxVolumeDisplay();
					}
				}
				else if (cursorIndex == 0)
				{
					int newBgmVolume = Mathf.Clamp(tempBgmVolume + increment, 0, 100);
					if (tempBgmVolume != newBgmVolume)
					{
						tempBgmVolume = newBgmVolume;
						UpdateBgmVolumeDisplay();
					}
				}
			}
		}

		/// <summary>
		/// The parameter hides the skinIndex field. This applies the Game skin to every
		/// LocalSkinStorage below this object, including inactive ones, so hidden screens match
		/// too.
		/// </summary>
		void SetSkin(int skinIndex)
		{
			LocalSkinStorage[] localSkinStorageScriptArray = GetComponentsInChildren<LocalSkinStorage>(true);
			foreach (LocalSkinStorage localSkinStorage in localSkinStorageScriptArray)
			{
				localSkinStorage.SetSkin(skinIndex);
			}
		}

		void UpdateHiScoreDisplay()
		{
			int hiScore = Game.GetHiScore(mapIndex);
			string score = hiScore.ToString();

			// The last two digit slots stay at 0 and the score is right-aligned in the first
			// eight. Example: 1234 gives firstIndex 4; slot 4 divides by 10^(10-4-2-1) = 1000 to
			// show 1, slot 7 shows 4, and the row reads 0000123400. Scores longer than eight
			// digits lose their leading digits.
			int scoreDigitCount = 2;
			int numDigits = hiScoreDigitArray.Length - scoreDigitCount;
			int firstIndex = numDigits - score.Length;
			int lastIndex = numDigits;

			for (int i = 0; i < hiScoreDigitArray.Length; i++)
			{
				Digit digit = hiScoreDigitArray[i].GetComponent<Digit>();
				byte newValue = (byte)((i >= firstIndex && i < lastIndex) ?
					Mathf.FloorToInt(hiScore / Mathf.Pow(10, (hiScoreDigitArray.Length - i - scoreDigitCount - 1))) % 10 :
					0);
				if (digit.Value != newValue)
				{
					digit.Value = newValue;
				}
			}
		}

		void UpdateSfxVolumeDisplay()
		{
			for (int i = 0; i < volumeSfxDigitArray.Length; i++)
			{
				// Draws three digits with leading zeros: 7 shows 0 0 7 and 100 shows 1 0 0, with
				// the float remainder truncated by the byte cast.
				byte newValue = (byte)(tempSfxVolume / Mathf.Pow(10, 2 - i) % 10);
				Digit digit = volumeSfxDigitArray[i].GetComponent<Digit>();
				if (digit.Value != newValue)
				{
					digit.Value = newValue;
				}
			}
		}
		void UpdateBgmVolumeDisplay()
		{
			for (int i = 0; i < volumeBgmDigitArray.Length; i++)
			{
				// Uses the same three-digit layout as the SFX counter, for the pending BGM value.
				byte newValue = (byte)(tempBgmVolume / Mathf.Pow(10, 2 - i) % 10);
				Digit digit = volumeBgmDigitArray[i].GetComponent<Digit>();
				if (digit.Value != newValue)
				{
					digit.Value = newValue;
				}
			}
		}

		void UpdateVolumes()
		{
			// Stored volumes of 0–100 map to AudioSource volume 0–1, so 75 becomes 0.75. Music
			// uses this object's source, and the three interface sounds share the SFX level.
			gameObject.GetComponent<AudioSource>().volume = Game.BgmVolume / 100f;
			float sfxVolume = Game.SfxVolume / 100f;
			cursorAudioSource.volume = sfxVolume;
			submitAudioSource.volume = sfxVolume;
			cancelAudioSource.volume = sfxVolume;
		}
		#endregion
		/// <summary>
		/// Values 0–6 index menuObjectArray, and 0–4 also index menuArray; currentState (-1) is the
		/// default argument meaning the present state.
		/// </summary>
		public enum MainMenuState
		{
			currentState = -1,
			main = 0,
			start = 1,
			options = 2,
			volume = 3,
			resetHiscores = 4,
			skinAnnounce = 5,
			mapAnnounce = 6
		}
	}
}
