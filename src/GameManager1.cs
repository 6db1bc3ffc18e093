/*
 * Drives the screen flow of a tile game: main menu, settings with two grid layouts, instructions,
 * play, pause, reset prompts, win, loss and exit. It toggles panels and sets Time.timeScale to
 * freeze or resume play. It also records the phase in the shared AppConfig, so the reset prompt's
 * Yes and No handlers know which screen opened it. Board work goes to TileManager, and timer and
 * label work goes to ScoreManager's statics. The game_need_reset and m_IsTheFirstTime flags,
 * together with TileManager's saved-data flag, decide whether starting play builds a new board or
 * resumes the saved one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GameManager1 : MonoBehaviour
{
	public enum kGUI_TYPE
	{
		MAIN,
		PLAY
	}
	public enum Trigger{SoundButton}

	/// <summary>
	/// Set in Awake so ScoreManager can reach the scene's manager; a later instance would replace
	/// it.
	/// </summary>
	public static GameManager1 instance;
	public TileManager m_ScriptTileManager;

	public GameObject m_RootInGameMap;
	public GameObject m_RootInGameGUI;
	
	List<string> m_ListMap;


	bool m_bShowMapList = false; 
	public static int levelNumber = 1;
	/// <summary>
	/// Set when the next start must build a fresh board instead of resuming; StartGameFunction
	/// clears it once it rebuilds.
	/// </summary>
	bool game_need_reset = false;

	private AppConfig ap;
	public GameObject tile_grid;
	public GameObject mainMenu_panel;
	public GameObject gridMenu_panel;
	public GameObject onScreen_panel;
	public GameObject youWin_panel;
	public GameObject youLoose_panel;
	public GameObject gameExit_panel;
	public GameObject Instruction_panel;
	public ArrayList current_live_characters;
	public Sprite[] backgroundSprites;
	public UILabel GameOver_Lavel;
	public UILabel GameOver_Score;
	public GameObject background_8_16;
	public GameObject background_8_8;


	// Sound
	public GameObject[] off_sound;
	public GameObject mute_Sprite;
	public GameObject mute_Sprite_off;
	public GameObject mute_Sprite_play;
	public GameObject mute_Sprite_off_play;
	public GameObject pause_button;
	public GameObject play_button;

	public Trigger trigger;
	private bool muted;
	public UISprite change_sound_sprite;

	/// <summary>
	/// True until the first board load of the session; it lets StartGameFunction load the saved
	/// board once, after which starts only re-enable the grid.
	/// </summary>
	private bool m_IsTheFirstTime = true;

	public GameObject Reset_Message_Panel;
	public GameObject pause_panel;
	public GameObject game_finished_massege;

	public GameObject warningResetGame;
	public GameObject SelectLanguagePanel;

	public static bool IsGameWin = false;

	void Awake ()
	{
		instance = this;
	}

	void Start()
	{
		ap = AppConfig.GetInstance ();
		LoadMapList();
		// ap must be fetched first, because SetActive writes the phase into it.
		SetActive(kGUI_TYPE.MAIN);
	}

	void LoadMapList()
	{
		m_ListMap = new List<string> ();
	}

	public void SetActive(kGUI_TYPE _type)
	{
		// MAIN keeps the map root visible but hides the in-game GUI; PLAY shows both. Each case
		// records the phase that the reset prompt branches on later.
		switch (_type) {
		case kGUI_TYPE.MAIN:
			m_bShowMapList = true;
			ap.gameStatus = GameState.Home;
			m_RootInGameMap.SetActive(true);
			m_RootInGameGUI.SetActive(false);
			break;
		case kGUI_TYPE.PLAY:
			m_bShowMapList = false;
			ap.gameStatus = GameState.Playing;
			m_RootInGameMap.SetActive(true);
			m_RootInGameGUI.SetActive(true);
			break;
		}
	}

	public void onBtnShuffle()
	{
		m_ScriptTileManager.onBtnShuffle ();
	}

	public void onBtnGameExit()
	{
		m_ScriptTileManager.onBtnGameExit ();
	}
		
	void Update()
	{
	}

	public void PlayButton()
	{

		// A fresh start happens on the very first play with no saved game, or after a reset was
		// requested. Otherwise the player is asked whether to reset, and Reset_Button_Yes or
		// Reset_Button_No carries on from the Home phase.
		if ((m_IsTheFirstTime && !m_ScriptTileManager.m_hasRMSGameData) || game_need_reset) {
			if (m_IsTheFirstTime) {
				m_IsTheFirstTime = false;

			}
			mainMenu_panel.SetActive (false); // turn off
			// Forces the rebuild branch in StartGameFunction.
			game_need_reset = true;
			StartGameFunction ();
		} else {
			mainMenu_panel.SetActive (false); // turn off
			Reset_Message_Panel.SetActive (true); // turn on Reset message panel
		}

	}
		
	public void Game_Pause()
	{
		m_RootInGameMap.SetActive(false);
		onScreen_panel.SetActive(false);
		tile_grid.SetActive (false);
		pause_panel.SetActive(true);
		// With timeScale 0, Time.deltaTime is 0, so ScoreManager's countdown stops too; board and
		// progress are saved so leaving from the pause screen keeps them.
		Time.timeScale = 0f;
		Debug.Log (" pause");
		m_ScriptTileManager.SaveTileStatus ();
		m_ScriptTileManager.SaveProgressToRMS();
	}
		
	public void GoToBackMainMenu()
	{
		
		m_RootInGameMap.SetActive(false);
		onScreen_panel.SetActive(false);
		tile_grid.SetActive (false);
		pause_panel.SetActive(false);
		youLoose_panel.SetActive (false);
		Time.timeScale = 0f;
		ScoreManager.timerCounter = false;
		mainMenu_panel.SetActive (true);
		onScreen_panel.SetActive (false);

		// Hides the background that StartGameFunction showed for the stored grid mode.
		if(PlayerPrefs.GetInt("grid_mode") == 0)
		{
			background_8_16.SetActive (false);
		}else{
			background_8_8.SetActive (false);
		}
		// Turns m_RootInGameMap back on and sets the Home phase, so a reset prompt opened from the
		// menu takes the Home branch.
		SetActive(kGUI_TYPE.MAIN);
	}

	public void RateGame()
	{
		
	}

	public void GetRewardRandomly()
	{
		
	}
		
	public void Game_PLay()
	{
		m_RootInGameMap.SetActive(true);
		onScreen_panel.SetActive(true);
		tile_grid.SetActive (true);
		pause_panel.SetActive(false);
		// Undoes the freeze from Game_Pause.
		Time.timeScale = 1f;
		Debug.Log (" play");
	}

	public void SelectLanguageBtn()
	{
		SelectLanguagePanel.SetActive (true);
	}

	public void CloseSelectLanguageBtn()
	{
		SelectLanguagePanel.SetActive (false);
	}

	public void SoundButton() {

		UISprite mute_Sprite_UI = mute_Sprite.GetComponent<UISprite> ();
		// Acts only while the component is enabled and set to the sound trigger; each call flips
		// muted, swaps the menu and in-game icon pairs, and sets the global listener volume to 0
		// or 1.
		if (this.enabled)
		{
			if (trigger == Trigger.SoundButton)
			{
				if (!muted) {
					mute_Sprite.SetActive (false);
					mute_Sprite_off.SetActive (true);
					mute_Sprite_play.SetActive (false);
					mute_Sprite_off_play.SetActive (true);

					AudioListener.volume = 0f;
					muted = true;

				} else {
					mute_Sprite.SetActive (true);
					mute_Sprite_off.SetActive (false);
					mute_Sprite_play.SetActive (true);
					mute_Sprite_off_play.SetActive (false);
					AudioListener.volume = 1f;
					muted = false;
				}
			}
		}
	}

	public void Instruction_Button()
	{
		mainMenu_panel.SetActive (false);
		Instruction_panel.SetActive (true);
	}

	public void Hint_Button()
	{
		m_ScriptTileManager.onBtnGameHint ();
	}

	public void Shuffle_Button()
	{
		m_ScriptTileManager.onBtnRefresh ();
	}

	public void SettingsButton()
	{
		mainMenu_panel.SetActive (false);
		gridMenu_panel.SetActive (true);
		ap.gameStatus = GameState.Setting;
	}

	public void backButton()
	{
		gridMenu_panel.SetActive (false);
		mainMenu_panel.SetActive (true);
		ap.gameStatus = GameState.Home;

	}

	public void backButton_Instruction()
	{
		Instruction_panel.SetActive (false);
		mainMenu_panel.SetActive (true);
	}

	public void GameExit_Yes()
	{
		Application.Quit ();
	}

	public void GameExit_No()
	{
		gameExit_panel.SetActive (false);
		onScreen_panel.SetActive(true);
		tile_grid.SetActive (true);
		m_RootInGameMap.SetActive(true);
		Time.timeScale = 1f;
	}

	public void ExitButton()
	{
		// Freezes play behind the exit prompt; GameExit_No restores the same objects and time
		// scale.
		gameExit_panel.SetActive (true);
		Time.timeScale = 0f;
		onScreen_panel.SetActive (false);
		tile_grid.SetActive (false);
		m_RootInGameMap.SetActive(false);
	}

	public void Reset_Button()
	{
		// Opened from pause while the phase is still Playing, so the prompt's handlers take their
		// last branch.
		Reset_Message_Panel.SetActive (true);
		pause_panel.SetActive (false);
		Time.timeScale = 0f;
		onScreen_panel.SetActive (false);
		tile_grid.SetActive (false);
		m_RootInGameMap.SetActive(false);

	}

	public void Reset_Button_Yes()
	{
		// Branches on the screen that opened the prompt. Setting applies the pending grid choice
		// and clears the saved game, Home clears it and starts a new board at once, and any other
		// phase resets the current board and resumes.
		if (ap.gameStatus == GameState.Setting) {
			// selectType 1 gives grid_mode 1 with 420 seconds; 0, or the initial -1, gives
			// grid_mode 0 with 600 seconds.
			if (selectType == 1) {
				PlayerPrefs.SetInt ("grid_mode", 1);
				ScoreManager.time = 420;
			} else {
				PlayerPrefs.SetInt ("grid_mode", 0);
				ScoreManager.time = 600;
			}
			TileManager.instance.m_hasRMSGameData = false;
			TileManager.instance.ResetMapTileStatus ();
			TileManager.instance.DestroyAll ();
			TileManager.instance.score_progress_reset ();
			// The rebuild waits for the next play start.
			game_need_reset = true;
			Reset_Message_Panel.SetActive (false); // turn off
			gridMenu_panel.SetActive (true);
		} else if (ap.gameStatus == GameState.Home) {
			Reset_Message_Panel.SetActive (false); // turn off
			game_need_reset = true;
			TileManager.instance.ResetMapTileStatus ();
			TileManager.instance.DestroyAll ();
			TileManager.instance.score_progress_reset ();
			StartGameFunction ();
		} else {

			TileManager.instance.Reset_Button ();
			TileManager.instance.ResetMapTileStatus ();
			Reset_Message_Panel.SetActive (false); // turn off
			pause_panel.SetActive (false);
			onScreen_panel.SetActive (true);
			tile_grid.SetActive (true);
			m_RootInGameMap.SetActive (true);
			Time.timeScale = 1f;
		}
	}

	public void Reset_Button_No()
	{
		Reset_Message_Panel.SetActive (false);
		// No keeps everything: Setting returns to the grid menu, Home resumes the saved game, and
		// any other phase returns to the still-frozen pause panel.
		if (ap.gameStatus == GameState.Setting) {
			gridMenu_panel.SetActive (true);
		} else if (ap.gameStatus == GameState.Home) {
			Reset_Message_Panel.SetActive (false); // turn off
			// Clearing the flag makes StartGameFunction load the saved board instead of a fresh
			// one.
			game_need_reset = false;
			StartGameFunction ();

		} else {
			pause_panel.SetActive (true);
		}
	}

	private void StartGameFunction()
	{
		onScreen_panel.SetActive(true);

		// grid_mode 0, which is also what GetInt returns when the key is missing, uses the 8_16
		// background and 600 seconds; 1 uses 8_8 and 420.
		if(PlayerPrefs.GetInt("grid_mode") == 0)
		{
			background_8_16.SetActive (true);
			ScoreManager.time = 600;
		}else{
			background_8_8.SetActive (true);
			ScoreManager.time = 420;
		}
		Debug.Log ("Dbug .......play butoon :: " + this.name);
		// Reset path: rebuild the board from the map path plus this object's name, then zero score
		// and timer. Resume path: load once per session and refresh labels without touching the
		// timer values.
		if (game_need_reset) {
			game_need_reset = false;
			m_ScriptTileManager.Init (GameConstants.kPATH_MAP + this.name);
			ScoreManager.instance.Reset ();
			Time.timeScale = 1f;
			tile_grid.SetActive (true);
		} else {
			if (m_IsTheFirstTime) {
				m_IsTheFirstTime = false;
				m_ScriptTileManager.Init (GameConstants.kPATH_MAP + this.name);
				ScoreManager.instance.RefreshText ();
		}
			tile_grid.SetActive (true);
			Time.timeScale = 1f;
		}
		SetActive(kGUI_TYPE.PLAY);
		ScoreManager.timerCounter = true;
	}

	/// <summary>
	/// Grid choice waiting for reset confirmation; -1 means none has been made yet.
	/// </summary>
	int selectType = -1;
	public void Select88()
	{
		// With no saved game, or a reset already pending, the choice applies at once. Otherwise it
		// is stored and the reset prompt opens, because confirming clears the saved board.
		if(!m_ScriptTileManager.m_hasRMSGameData || game_need_reset)
		{
			PlayerPrefs.SetInt("grid_mode", 1);
			ScoreManager.time = 420;
		}else{

			selectType = 1;
			Reset_Message_Panel.SetActive (true);
			gridMenu_panel.SetActive (false);
		}

	}

	public void Select168()
	{
		if(!m_ScriptTileManager.m_hasRMSGameData || game_need_reset)
		{
			PlayerPrefs.SetInt("grid_mode", 0);
			ScoreManager.time = 600;
		}else{

			selectType = 0;
			Reset_Message_Panel.SetActive (true);
			gridMenu_panel.SetActive (false);
		}
	}

	public void Level_Fail_Restart()
	{
		youLoose_panel.SetActive (false);
		onScreen_panel.SetActive(true);
		Reload ();

	}

	/// <summary>
	/// Starts over from level 1 with the timer running; unlike nextLevel, it leaves blood and
	/// background alone.
	/// </summary>
	private void Reload()
	{
		ScoreManager.timerCounter = true;
		ScoreManager.instance.Reset();
		IsGameWin = false;
		levelNumber = 1;
		ScoreManager.instance.levelText.text = string.Empty+levelNumber;
		TileManager.instance.init_function();
	}

	public void GameOverSuccess()
	{
		GameOver_Lavel.text = string.Empty+levelNumber;
		GameOver_Score.text = string.Empty + ScoreManager.currentScore;
		IsGameWin = true;
		m_ScriptTileManager.SaveProgressToRMS();
		m_ScriptTileManager.SaveTileStatus ();
	}

	public void GameOverTimerOut()
	{
		// Called by ScoreManager when the countdown ends; it wipes the saved board and marks a
		// reset, so the next start builds a new board.
		ScoreManager.timerCounter = false;
		youLoose_panel.SetActive (true);
		onScreen_panel.SetActive (false);
		TileManager.instance.DestroyAll ();
		TileManager.instance.m_hasRMSGameData = false;
		TileManager.instance.ResetMapTileStatus ();
		TileManager.instance.score_progress_reset ();
		game_need_reset = true;
	}

	public void nextLevel()
	{
		IsGameWin = false;
		m_ScriptTileManager.startNewRound = true;
		m_ScriptTileManager.ResetMapTileStatus ();

		GameData  gm = GameData.GetInstance ();
		gm.ConvertMapData ("forceUpdate");


		onScreen_panel.SetActive(true);

		// Picks the background before levelNumber increases. Levels 1 to 5 give index 0 to 4, and
		// level 6 wraps back to 0, so backgroundSprites needs five entries once level 5 is
		// reached.
		int index = (levelNumber - 1) % 5;
		if (PlayerPrefs.GetInt ("grid_mode") == 0) {
			background_8_16.GetComponent<SpriteRenderer> ().sprite = backgroundSprites [index];
		} else {
			background_8_8.GetComponent<SpriteRenderer> ().sprite = backgroundSprites [index];
		}
		levelNumber++;

		// The pre-increment adds one blood per level before the value is shown.
		ScoreManager.instance.bloodText.text = string.Empty+ (++ScoreManager.blood);
		youWin_panel.SetActive (false);
		ScoreManager.instance.Reset_Next();

		TileManager.instance.CreateTile();
		TileManager.instance.RequestForceShuffle ();

		// Finishing level 20 makes levelNumber 21, which hides the board and shows the end
		// message; the new board was still created and is saved below.
		if(levelNumber == 21)
		{
			Debug.Log ("this");
			onScreen_panel.SetActive(false);
			tile_grid.SetActive (false);
			game_finished_massege.SetActive (true);


		}
		m_ScriptTileManager.SaveProgressToRMS();
		m_ScriptTileManager.SaveTileStatus ();
	}

	public void Play_again()
	{
		game_finished_massege.SetActive (false);
		// The scene load takes effect after this frame, so the next call still reaches the current
		// TileManager.
		Application.LoadLevel(0);
		TileManager.instance.score_progress_reset ();
	}

}
