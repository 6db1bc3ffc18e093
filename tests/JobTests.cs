/*
 * Exercises the game as a player would: each test starts from Scene.Launch, which restores the
 * game's static fields and, unless keepSave is set, points PlayerPrefs at a fresh temporary file,
 * or from Scene.ContinueSavedGame, which writes a save and relaunches onto it. Commands then go
 * through Host.Run by way of Scene.Run, Tap and Wait. The asserts read the managers' singletons,
 * their texts, the board string from Scene.Board and the stored PlayerPrefs. Because all this
 * state is static and shared, the tests rely on the assembly-wide setting in Scene.cs that turns
 * off parallel runs.
 */
using System;
using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, each driving the example's scene.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Read afresh on each use, so after a relaunch or a scene reload it yields the new manager;
	/// the finished-game test compares two such reads.
	/// </summary>
	static GameManager1 Gm { get { return GameManager1.instance; } }

	static ScoreManager Sm { get { return ScoreManager.instance; } }

	[Fact]
	public void Launch_ShowsMainMenuAndKnowsTheSavedGame ()
	{
		// A fresh PlayerPrefs file, so no saved game exists yet.
		Scene.Launch ();
		Assert.Equal ("panels: mainMenu_panel", Scene.Panels ());
		Assert.False (TileManager.instance.m_hasRMSGameData);

		Scene.Run ("PlayButton", "quit");
		// keepSave reuses the file that quit wrote, so this launch sees the game started before
		// it.
		Scene.Launch (true);
		Assert.True (TileManager.instance.m_hasRMSGameData);
	}

	[Fact]
	public void NewGame_BuildsTheScrambledMapAndStartsTheTimer ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");

		string map = Resources.Load<TextAsset> ("Maps/Stage_0").text;
		// Blank entries are dropped, which covers the empty piece after the last comma.
		int[] mapValues = map.Split (',').Where (v => v.Trim () != "").Select (int.Parse).ToArray ();
		// value % 1000 keeps just the tile number (200005 gives 5), and sorting both sides
		// compares them as multisets: the board holds the map's numbers, though in other cells.
		Assert.Equal (mapValues.Where (v => v != 0).Select (v => v % 1000).OrderBy (v => v), Scene.Tiles ().Select (t => t.m_nNo).OrderBy (v => v));
		// Same format as Scene.Board, type * 1000 + number with a comma after each cell, so
		// inequality means the tiles were moved.
		Assert.NotEqual (string.Concat (mapValues.Select (v => v + ",")), Scene.Board ());
		Assert.True (Gm.background_8_16.activeSelf);
		Assert.False (Gm.background_8_8.activeSelf);
		// An 8x16 game starts with 600 seconds on the clock.
		Assert.Equal (600, ScoreManager.time);
		// Expected start: score 0, blood 10, hints 10, level 1.
		Assert.Equal (new[] { "0", "10", "10", "1" }, new[] { Sm.scoreText.text, Sm.bloodText.text, Sm.hintText.text, Sm.levelText.text });

		Scene.Wait (30);
		// As in the timer test, where 150 s gives 7:29, the text expected is one second below 600
		// minus the wait.
		Assert.Equal ("9:29", Sm.timeCountDownText.text);
	}

	[Fact]
	public void MatchPair_SelectsMovesAndRemovesJoinedTiles ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");
		// Joinable and in different columns with a cell between, so the line has inner cells to
		// draw; other is any plain tile with a different number.
		TileInfo[] pair = Scene.FindPair (true, true);
		TileInfo other = Scene.Tiles ().First (t => t.m_nType == 0 && t.m_nNo != pair [0].m_nNo);

		Scene.Tap (pair [0]);
		Assert.True (pair [0].m_SpriteSelectIcon.gameObject.activeSelf);
		// A second tap on the selected tile clears the selection.
		Scene.Tap (pair [0]);
		Assert.False (pair [0].m_SpriteSelectIcon.gameObject.activeSelf);
		Scene.Tap (pair [0]);
		// Tapping a tile of another number moves the selection to it instead of joining.
		Scene.Tap (other);
		Assert.False (pair [0].m_SpriteSelectIcon.gameObject.activeSelf);
		Assert.True (other.m_SpriteSelectIcon.gameObject.activeSelf);

		// FindPath's list holds both end cells, so Count - 2 is the number of cells the line
		// crosses, one effect child each: a straight join over three empty cells gives 5 coords
		// and 3 children.
		int lineCells = SachunsungAI.GetInstance ().FindPath (pair [0].m_nRow, pair [0].m_nCol, pair [1].m_nRow, pair [1].m_nCol).Count - 2;
		Scene.Tap (pair [0]);
		Host.Run ("tap " + pair [1].m_nRow + " " + pair [1].m_nCol);
		// Checked at once, before the wait lets the pair and the effects go.
		Assert.Equal (lineCells, TileManager.instance.m_RootEffect.transform.childCount);
		Scene.Wait (0.1f);
		Assert.Null (Host.FindTile (pair [0].m_nRow, pair [0].m_nCol));
		Assert.Null (Host.FindTile (pair [1].m_nRow, pair [1].m_nCol));
		// 128 - 2.
		Assert.Equal (126, Scene.Tiles ().Count);
		// Ten points for the pair.
		Assert.Equal ("10", Sm.scoreText.text);
		// Only the match sound, once.
		Assert.Equal (new[] { TileManager.instance.Right_sound }, TileManager.instance.GetComponent<AudioSource> ().playedClips);
		Assert.True (int.Parse (TileManager.instance.m_LabelRemovableCount.text) > 0);

		// Same number with no line between them: tapping both leaves the board, both selections
		// and the score unchanged.
		TileInfo[] apart = Scene.FindPair (false);
		Scene.Tap (apart [0]);
		Scene.Tap (apart [1]);
		Assert.Equal (126, Scene.Tiles ().Count);
		Assert.False (apart [0].m_SpriteSelectIcon.gameObject.activeSelf || apart [1].m_SpriteSelectIcon.gameObject.activeSelf);
		Assert.Equal ("10", Sm.scoreText.text);
	}

	[Theory]
	[InlineData (2)]
	[InlineData (17)]
	public void LevelSlides_ColumnDropsIntoTheGap (int level)
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");
		// Set after the board is built, so only the handling of the match reads it.
		GameManager1.levelNumber = level;
		// apart keeps the pair in different columns, so only pair[0]'s column is changed by the
		// removal.
		TileInfo[] pair = Scene.FindPair (true, true);
		int row = pair [0].m_nRow, col = pair [0].m_nCol;
		// before[i] is the number at row i + 1 of that column; the column must be full over rows 1
		// to 8, as a null tile would throw here.
		int[] before = Enumerable.Range (1, 8).Select (r => Host.FindTile (r, col).m_nNo).ToArray ();

		Scene.Tap (pair [0]);
		Scene.Tap (pair [1]);

		Assert.Null (Host.FindTile (1, col));
		// Rows above the gap move down by one and rows below keep their tiles: with row 4, new row
		// 2 holds before[0], row 4 holds before[2], row 5 holds before[4], and row 1 is empty.
		for (int r = 2; r <= 8; ++r)
			Assert.Equal (before [(r <= row) ? r - 2 : r - 1], Host.FindTile (r, col).m_nNo);
	}

	[Theory]
	[InlineData (16)]
	[InlineData (31)]
	public void PlainLevels_JustRemoveThePair (int level)
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");
		GameManager1.levelNumber = level;
		TileInfo[] pair = Scene.FindPair (true, true);
		string before = Scene.Board ();

		Scene.Tap (pair [0]);
		Scene.Tap (pair [1]);

		Assert.Null (Host.FindTile (pair [0].m_nRow, pair [0].m_nCol));
		Assert.Null (Host.FindTile (pair [1].m_nRow, pair [1].m_nCol));
		Assert.Equal (126, Scene.Tiles ().Count);
		// No tile moves: exactly two more empty cells in the board string.
		Assert.Equal (before.Split (',').Count (v => v == "0") + 2, Scene.Board ().Split (',').Count (v => v == "0"));
	}

	[Fact]
	public void WinAndNextLevel_ShowsTheWinPanelThenBuildsTheNextBoard ()
	{
		// Two plain tiles numbered 1, side by side at row 1, columns 1 and 2, are the whole board,
		// so one join wins level 1.
		Scene.ContinueSavedGame (Scene.MakeBoard (new[] { 1, 1, 1 }, new[] { 1, 2, 1 }), 1);
		Scene.Run ("tap 1 1", "tap 1 2");
		Scene.Wait (1);
		// The win panel is not up after 1 s but is by 1.6 s.
		Assert.False (Gm.youWin_panel.activeSelf);
		Scene.Wait (0.6f);
		Assert.True (Gm.youWin_panel.activeSelf);
		Assert.Equal (new[] { "1", "10" }, new[] { Gm.GameOver_Lavel.text, Gm.GameOver_Score.text });

		Scene.Run ("nextLevel");
		// Blood rises from 10 to 11 on the new level.
		Assert.Equal (new[] { "2", "11" }, new[] { Sm.levelText.text, Sm.bloodText.text });
		Assert.Equal (Gm.backgroundSprites [0], Gm.background_8_16.GetComponent<SpriteRenderer> ().sprite);
		// A full board for level 2.
		Assert.Equal (128, Scene.Tiles ().Count);
		Assert.False (Gm.youWin_panel.activeSelf);

		// At level 20, nextLevel is expected to end on the finished message instead of a new
		// board.
		Scene.ContinueSavedGame (Scene.MakeBoard (new[] { 1, 1, 1 }, new[] { 1, 2, 1 }), 20);
		Scene.Run ("tap 1 1", "tap 1 2");
		Scene.Wait (1.6f);
		Scene.Run ("nextLevel");
		Assert.True (Gm.game_finished_massege.activeSelf);
		GameManager1 finished = Gm;
		Scene.Run ("Play_again", "PlayButton");
		// Play_again reloads the scene, giving a new manager, while the save makes PlayButton ask
		// before continuing.
		Assert.NotSame (finished, Gm);
		Assert.Equal ("panels: Reset_Message_Panel", Scene.Panels ());
		Assert.Equal (GameState.Home, AppConfig.GetInstance ().gameStatus);
		Assert.Equal (1, GameManager1.levelNumber);
	}

	[Fact]
	public void Hint_RemovesAJoinablePairUntilNoneAreLeft ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton", "Hint_Button");
		// One hint costs a hint and scores the pair like a player's match.
		Assert.Equal (new[] { "9", "10" }, new[] { Sm.hintText.text, Sm.scoreText.text });
		Assert.Equal (126, Scene.Tiles ().Count);

		for (int i = 0; i < 9; ++i)
			Scene.Run ("Hint_Button");
		// Ten hints in all remove ten pairs: 128 - 20.
		Assert.Equal (108, Scene.Tiles ().Count);
		Scene.Run ("Hint_Button");
		// With no hints left the button changes nothing.
		Assert.Equal (108, Scene.Tiles ().Count);
		Assert.Equal ("0", Sm.hintText.text);
	}

	[Fact]
	public void Shuffle_AfterAMatchCostsBloodAndShuffles ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");
		TileInfo[] pair = Scene.FindPair (true);
		Scene.Tap (pair [0]);
		Scene.Tap (pair [1]);
		string before = Scene.Board ();

		Scene.Run ("Shuffle_Button");
		// The shuffle takes one blood at once; its board change shows only after the wait.
		Assert.Equal ("9", Sm.bloodText.text);
		Scene.Wait (2.5f);
		Assert.NotEqual (before, Scene.Board ());
		Assert.False (TileManager.instance.isWaitingSuffer);

		for (int i = 0; i < 9; ++i)
			Scene.Run ("Shuffle_Button");
		Assert.True (Gm.youLoose_panel.activeSelf);
	}

	[Fact]
	public void Shuffle_StartsByItselfWhenNoPairCanBeJoined ()
	{
		// The 2s and the 3s stand crosswise in a square: neither pair joins in two turns.
		Scene.ContinueSavedGame (Scene.MakeBoard (new[] { 1, 1, 1 }, new[] { 1, 2, 1 }, new[] { 4, 4, 2 }, new[] { 4, 5, 3 }, new[] { 5, 4, 3 }, new[] { 5, 5, 2 }), 1);
		Scene.Run ("tap 1 1", "tap 1 2");
		// Once the 1s are gone no pair can be joined, so a shuffle has begun by itself and cost
		// one blood, like the button.
		Assert.True (TileManager.instance.isWaitingSuffer);
		Assert.Equal ("9", Sm.bloodText.text);

		// With no two tiles alike, each shuffle ends in the next, and no tile can be selected.
		Scene.ContinueSavedGame (Scene.MakeBoard (new[] { 1, 1, 1 }, new[] { 1, 2, 1 }, new[] { 3, 3, 2 }, new[] { 3, 6, 3 }, new[] { 5, 3, 4 }, new[] { 5, 6, 5 }), 1);
		Scene.Run ("tap 1 1", "tap 1 2", "wait 2.5", "tap 3 3");
		Assert.False (Host.FindTile (3, 3).m_SpriteSelectIcon.gameObject.activeSelf);
	}

	[Fact]
	public void Timer_CountsDownAndLosesAtZero ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");
		Scene.Wait (150);
		Assert.Equal ("7:29", Sm.timeCountDownText.text);
		// About 450 of 600 seconds left: 0.75.
		Assert.InRange (Sm.progressBar.value, 0.74f, 0.76f);

		// 601 seconds in all, past the 600 available.
		Scene.Wait (451);
		Assert.True (Gm.youLoose_panel.activeSelf);
		Assert.False (Gm.onScreen_panel.activeSelf);

		Scene.Run ("Level_Fail_Restart");
		Assert.False (Gm.youLoose_panel.activeSelf);
		// Restart after losing: level 1, score 0, a full board and the timer running again.
		Assert.Equal (new[] { "1", "0" }, new[] { Sm.levelText.text, Sm.scoreText.text });
		Assert.Equal (128, Scene.Tiles ().Count);
		Assert.True (ScoreManager.timerCounter);
	}

	[Fact]
	public void Pause_FreezesAndSavesThenPlayResumes ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton", "Hint_Button", "Game_Pause");
		// The time text when paused, compared after five seconds of frames.
		string time = Sm.timeCountDownText.text;
		Assert.Equal ("panels: pause_panel", Scene.Panels ());
		Assert.False (Gm.tile_grid.activeSelf);
		// Pausing saves the board in the Board format and the score of the one hint.
		Assert.Equal (Scene.Board (), PlayerPrefs.GetString (GameConstants.k_sDATA_MAP_SAVE));
		Assert.Equal (10, PlayerPrefs.GetInt (GameConstants.k_sCurrentScore));
		Scene.Wait (5);
		Assert.Equal (time, Sm.timeCountDownText.text);

		Scene.Run ("Game_PLay", "wait 2");
		Assert.True (Gm.tile_grid.activeSelf);
		// After Game_PLay and two seconds the clock moves again.
		Assert.NotEqual (time, Sm.timeCountDownText.text);
	}

	[Fact]
	public void MainMenu_AsksThenContinuesOrStartsAfresh ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton", "Hint_Button");
		string board = Scene.Board ();

		Scene.Run ("GoToBackMainMenu");
		Assert.Equal ("panels: mainMenu_panel", Scene.Panels ());
		Scene.Run ("PlayButton");
		// With a game saved, PlayButton asks before going on.
		Assert.Equal ("panels: Reset_Message_Panel", Scene.Panels ());
		Scene.Run ("Reset_Button_No");
		Assert.Equal ("panels: onScreen_panel", Scene.Panels ());
		Assert.True (Gm.tile_grid.activeSelf);
		// No continues the same board.
		Assert.Equal (board, Scene.Board ());

		Scene.Run ("GoToBackMainMenu", "PlayButton", "Reset_Button_Yes");
		Assert.Equal ("panels: onScreen_panel", Scene.Panels ());
		Assert.Equal (128, Scene.Tiles ().Count);
		// Yes starts afresh.
		Assert.Equal ("0", Sm.scoreText.text);
	}

	[Fact]
	public void ResetDuringPlay_NoGoesBackYesStartsLevelOne ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton", "Hint_Button", "Game_Pause", "Reset_Button");
		Assert.Equal ("panels: Reset_Message_Panel", Scene.Panels ());
		Scene.Run ("Reset_Button_No");
		// No returns to the panel that opened the question, here the pause panel.
		Assert.Equal ("panels: pause_panel", Scene.Panels ());

		Scene.Run ("Reset_Button", "Reset_Button_Yes");
		Assert.Equal ("panels: onScreen_panel", Scene.Panels ());
		Assert.Equal (128, Scene.Tiles ().Count);
		Assert.Equal (new[] { "1", "0" }, new[] { Sm.levelText.text, Sm.scoreText.text });

		// The game goes on as play: leaving the app saves it.
		Scene.Run ("wait 2.5", "Hint_Button", "pause");
		// 10 is the hint's score, saved by the app pause.
		Assert.Equal (10, PlayerPrefs.GetInt (GameConstants.k_sCurrentScore));
	}

	[Fact]
	public void GridMode_SwitchesAtOnceOrAsksWithASavedGame ()
	{
		Scene.Launch ();
		Scene.Run ("SettingsButton");
		Assert.Equal ("panels: gridMenu_panel", Scene.Panels ());
		Scene.Run ("Select88", "backButton", "PlayButton");
		// 8x8 mode: 64 tiles in columns 5 to 12 of the 16, and 420 seconds.
		Assert.Equal (64, Scene.Tiles ().Count);
		Assert.All (Scene.Tiles (), t => Assert.InRange (t.m_nCol, 5, 12));
		Assert.Equal (420, ScoreManager.time);
		Assert.True (Gm.background_8_8.activeSelf);

		Scene.Run ("GoToBackMainMenu", "SettingsButton", "Select168");
		// A saved game now exists, so switching grid asks first.
		Assert.Equal ("panels: Reset_Message_Panel", Scene.Panels ());
		Scene.Run ("Reset_Button_No");
		Assert.Equal ("panels: gridMenu_panel", Scene.Panels ());
		// No keeps grid_mode at 1, the 8x8 value in this test.
		Assert.Equal (1, PlayerPrefs.GetInt ("grid_mode"));

		Scene.Run ("Select168", "Reset_Button_Yes");
		Assert.Equal ("panels: gridMenu_panel", Scene.Panels ());
		Assert.Equal (0, PlayerPrefs.GetInt ("grid_mode"));
		// Yes switches to 0 and drops the saved game, so the next PlayButton builds a new 8x16
		// board.
		Assert.False (TileManager.instance.m_hasRMSGameData);
		Scene.Run ("backButton", "PlayButton");
		Assert.Equal (128, Scene.Tiles ().Count);
		Assert.Equal (600, ScoreManager.time);
	}

	[Fact]
	public void SavedGame_LeavingTheAppKeepsTheGameForTheNextLaunch ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton", "Hint_Button", "Shuffle_Button", "wait 3");
		string board = Scene.Board ();
		// timerBuffer holds the elapsed time; the reloaded value must fall within 0.2 s above it.
		float elapsed = ScoreManager.timerBuffer;
		// pause is the app-pause command, which saves the game.
		Scene.Run ("pause");

		Scene.Launch (true);
		Scene.Run ("PlayButton", "Reset_Button_No");
		Assert.Equal (board, Scene.Board ());
		// Score 10 from the hint, one hint and one blood spent, level 1.
		Assert.Equal (new[] { "10", "9", "9", "1" }, new[] { Sm.scoreText.text, Sm.hintText.text, Sm.bloodText.text, Sm.levelText.text });
		Assert.InRange (ScoreManager.timerBuffer, elapsed, elapsed + 0.2f);
	}

	[Fact]
	public void Instructions_OpenAndGoBack ()
	{
		Scene.Launch ();
		Scene.Run ("Instruction_Button");
		Assert.Equal ("panels: Instruction_panel", Scene.Panels ());
		Scene.Run ("backButton_Instruction");
		Assert.Equal ("panels: mainMenu_panel", Scene.Panels ());
	}

	[Fact]
	public void Sound_MutesAndSwapsTheIconsThenUnmutes ()
	{
		Scene.Launch ();
		Scene.Run ("SoundButton");
		// Muting sets the listener volume to 0 and swaps each on icon for its off icon, on the
		// menu and in play.
		Assert.Equal (0.0f, AudioListener.volume);
		Assert.Equal (new[] { false, true, false, true }, new[] { Gm.mute_Sprite, Gm.mute_Sprite_off, Gm.mute_Sprite_play, Gm.mute_Sprite_off_play }.Select (s => s.activeSelf));

		Scene.Run ("SoundButton");
		Assert.Equal (1.0f, AudioListener.volume);
		Assert.Equal (new[] { true, false, true, false }, new[] { Gm.mute_Sprite, Gm.mute_Sprite_off, Gm.mute_Sprite_play, Gm.mute_Sprite_off_play }.Select (s => s.activeSelf));
	}

	[Fact]
	public void Exit_AsksThenQuitsSavingTheGame ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton", "Hint_Button", "ExitButton");
		Assert.Equal ("panels: gameExit_panel", Scene.Panels ());
		// The exit question stops time; No sets timeScale back to 1.
		Assert.Equal (0.0f, Time.timeScale);
		Scene.Run ("GameExit_No");
		Assert.Equal ("panels: onScreen_panel", Scene.Panels ());
		Assert.Equal (1.0f, Time.timeScale);

		string board = Scene.Board ();
		Scene.Run ("ExitButton", "GameExit_Yes");
		// GameExit_Yes ends the host's loop, and the save it leaves is read by the next launch.
		Assert.False (Engine.IsRunning);
		Scene.Launch (true);
		Assert.Equal (board, PlayerPrefs.GetString (GameConstants.k_sDATA_MAP_SAVE));
	}

	[Fact]
	public void Language_ButtonsSetAKnownLanguage ()
	{
		Scene.Launch ();
		Scene.Run ("SelectLanguageBtn");
		Assert.Equal ("panels: mainMenu_panel SelectLanguagePanel", Scene.Panels ());
		Scene.Run ("click French");
		Assert.Equal ("French", LocalizationManager.CurrentLanguage);
		// Jouer is the French text expected for Play.
		Assert.Equal ("Jouer", ScriptLocalization.Get ("Play"));

		GameObject unknown = new GameObject ("Unknown");
		// A button built on the spot under the language panel, so the click command finds it.
		unknown.transform.parent = Gm.SelectLanguagePanel.transform;
		unknown.AddComponent<SetLanguage> ()._Language = "Klingon";
		Scene.Run ("click Unknown");
		// An unknown language name leaves the current language as it was; Scene.Run also expects
		// no output from the click.
		Assert.Equal ("French", LocalizationManager.CurrentLanguage);

		Scene.Run ("CloseSelectLanguageBtn");
		Assert.Equal ("panels: mainMenu_panel", Scene.Panels ());
	}

	[Fact]
	public void IceAndUnknownTiles_FreezeInTurnAndUncover ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");
		// Cells of the level-1 map expected to hold two ice tiles and an unknown tile; the ice
		// starts frozen.
		TileInfo tapped = Host.FindTile (2, 3), untouched = Host.FindTile (7, 14), unknown = Host.FindTile (4, 6);
		Assert.False (tapped.m_bTouchable || untouched.m_bTouchable);

		Scene.Tap (tapped);
		// A frozen tile cannot be selected.
		Assert.False (tapped.m_SpriteSelectIcon.gameObject.activeSelf);
		// The tapped ice thaws by 3.4 s and drops its icon, while the untouched one thaws only by
		// 5 s.
		Scene.Wait (3.4f);
		Assert.True (tapped.m_bTouchable);
		Assert.False (tapped.m_SpriteObstacleIcon.gameObject.activeSelf);
		Assert.False (untouched.m_bTouchable);
		Scene.Wait (1.6f);
		Assert.True (untouched.m_bTouchable);
		Scene.Tap (tapped);
		Assert.True (tapped.m_SpriteSelectIcon.gameObject.activeSelf);
		// Ten seconds later the thawed tile freezes again.
		Scene.Wait (10);
		Assert.False (tapped.m_bTouchable);

		Assert.True (unknown.m_SpriteObstacleIcon.gameObject.activeSelf);
		// Tapping an unknown tile uncovers it by hiding its obstacle icon.
		Scene.Tap (unknown);
		Assert.False (unknown.m_SpriteObstacleIcon.gameObject.activeSelf);
	}

	[Fact]
	public void ManagerShuffleIsFreeAndGameExitDropsTheBoard ()
	{
		Scene.Launch ();
		Scene.Run ("PlayButton");
		string before = Scene.Board ();
		Scene.Run ("onBtnShuffle", "wait 2.5");
		Assert.NotEqual (before, Scene.Board ());
		// The manager's shuffle leaves blood at 10.
		Assert.Equal ("10", Sm.bloodText.text);

		Scene.Run ("onBtnGameExit");
		// Game exit removes every tile, clears the save flag, hides the in-game GUI and shows the
		// map root.
		Assert.Empty (Scene.Tiles ());
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.k_sCHECK_DATA_SAVE));
		Assert.False (Gm.m_RootInGameGUI.activeSelf);
		Assert.True (Gm.m_RootInGameMap.activeSelf);

		// An exit during a shuffle leaves the next game's tiles free to select.
		Scene.Run ("PlayButton", "Reset_Button_Yes", "onBtnShuffle", "onBtnGameExit", "PlayButton", "Reset_Button_Yes");
		// Any plain tile serves; the shuffle begun before the exit must not block it.
		TileInfo tile = Scene.Tiles ().First (t => t.m_nType == 0);
		Scene.Tap (tile);
		Assert.True (tile.m_SpriteSelectIcon.gameObject.activeSelf);
	}

	[Fact]
	public void RestartAfterAWin_BuildsTheBoardAgainAtLevelOne ()
	{
		// Same two-tile board, at level 5.
		Scene.ContinueSavedGame (Scene.MakeBoard (new[] { 1, 1, 1 }, new[] { 1, 2, 1 }), 5);
		Scene.Run ("tap 1 1", "tap 1 2", "wait 1.6");
		Assert.True (Gm.youWin_panel.activeSelf);
		Scene.Run ("Level_Sucess_Restart");
		Assert.False (Gm.youWin_panel.activeSelf);
		Assert.True (Gm.onScreen_panel.activeSelf);
		// The restart rebuilds the two tiles numbered 1 and resets level, blood, hint and score.
		Assert.Equal (new[] { 1, 1 }, Scene.Tiles ().Select (t => t.m_nNo));
		Assert.Equal (new[] { "1", "10", "10", "0" }, new[] { Sm.levelText.text, Sm.bloodText.text, Sm.hintText.text, Sm.scoreText.text });
	}
}
