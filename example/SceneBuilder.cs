using System.Reflection;
using I2.Loc;
using UnityEngine;

/// <summary>
/// Builds scene 0 as the Unity scene holds it: the managers, the panels, labels and prefabs that
/// their fields point at. Only the main menu panel starts on.
/// </summary>
public static class SceneBuilder
{
	/// <summary>
	/// GameManager1's object name, which names the map.
	/// </summary>
	public const string kMAP_NAME = "Stage";

	public static void Build ()
	{
		GameObject panels = Child (null, "Panels", true);
		GameObject prefabs = Child (null, "Prefabs", false);

		GameManager1 gm = Child (null, kMAP_NAME, true).AddComponent<GameManager1> ();
		GameObject tileObject = Child (null, "TileManager", true);
		tileObject.AddComponent<AudioSource> ();
		TileManager tm = tileObject.AddComponent<TileManager> ();
		ScoreManager sm = Child (null, "ScoreManager", true).AddComponent<ScoreManager> ();

		gm.m_ScriptTileManager = tm;
		gm.m_RootInGameMap = Child (null, "m_RootInGameMap", false);
		gm.m_RootInGameGUI = Child (null, "m_RootInGameGUI", false);
		gm.tile_grid = Child (null, "tile_grid", false);
		gm.mainMenu_panel = Child (panels, "mainMenu_panel", true);
		gm.gridMenu_panel = Child (panels, "gridMenu_panel", false);
		gm.onScreen_panel = Child (panels, "onScreen_panel", false);
		gm.youWin_panel = Child (panels, "youWin_panel", false);
		gm.youLoose_panel = Child (panels, "youLoose_panel", false);
		gm.gameExit_panel = Child (panels, "gameExit_panel", false);
		gm.Instruction_panel = Child (panels, "Instruction_panel", false);
		gm.Reset_Message_Panel = Child (panels, "Reset_Message_Panel", false);
		gm.pause_panel = Child (panels, "pause_panel", false);
		gm.game_finished_massege = Child (panels, "game_finished_massege", false);
		gm.SelectLanguagePanel = Child (panels, "SelectLanguagePanel", false);
		gm.background_8_16 = Child (null, "background_8_16", false);
		gm.background_8_16.AddComponent<SpriteRenderer> ();
		gm.background_8_8 = Child (null, "background_8_8", false);
		gm.background_8_8.AddComponent<SpriteRenderer> ();
		gm.backgroundSprites = new Sprite[5];
		for (int i = 0; i < gm.backgroundSprites.Length; ++i)
			gm.backgroundSprites [i] = new Sprite { name = "background_" + i };
		gm.mute_Sprite = SpriteChild (gm.mainMenu_panel, "mute_Sprite", true);
		gm.mute_Sprite_off = SpriteChild (gm.mainMenu_panel, "mute_Sprite_off", false);
		gm.mute_Sprite_play = SpriteChild (gm.onScreen_panel, "mute_Sprite_play", true);
		gm.mute_Sprite_off_play = SpriteChild (gm.onScreen_panel, "mute_Sprite_off_play", false);
		gm.GameOver_Lavel = Child (gm.youWin_panel, "GameOver_Lavel", true).AddComponent<UILabel> ();
		gm.GameOver_Score = Child (gm.youWin_panel, "GameOver_Score", true).AddComponent<UILabel> ();

		tm.m_ScriptGameManager = gm;
		tm.m_RootMap = Child (gm.tile_grid, "m_RootMap", true);
		tm.m_RootEffect = Child (gm.tile_grid, "m_RootEffect", true);
		tm.m_LabelRemovableCount = Child (gm.onScreen_panel, "m_LabelRemovableCount", true).AddComponent<UILabel> ();
		tm.m_PrefabTile = TilePrefab (prefabs, "Tile", "Number", "Obstacle", "Select", "Frame");
		tm.m_PrefabTile_8_8 = TilePrefab (prefabs, "Tile_8_8", "Frame", "Number", "Obstacle", "Select");
		tm.m_PrefabTileBurstH = BurstPrefab (prefabs, "BurstH");
		tm.m_PrefabTileBurstV = BurstPrefab (prefabs, "BurstV");
		tm.m_PrefabTileBurstH_8_8 = BurstPrefab (prefabs, "BurstH_8_8");
		tm.m_PrefabTileBurstV_8_8 = BurstPrefab (prefabs, "BurstV_8_8");
		tm.Right_sound = new AudioClip { name = "Right_sound" };

		sm.scoreText = Child (gm.onScreen_panel, "scoreText", true).AddComponent<UILabel> ();
		sm.bloodText = Child (gm.onScreen_panel, "bloodText", true).AddComponent<UILabel> ();
		sm.levelText = Child (gm.onScreen_panel, "levelText", true).AddComponent<UILabel> ();
		sm.timeCountDownText = Child (gm.onScreen_panel, "timeCountDownText", true).AddComponent<UILabel> ();
		sm.hintText = Child (gm.onScreen_panel, "hintText", true).AddComponent<UILabel> ();
		sm.progressBar = Child (gm.onScreen_panel, "progressBar", true).AddComponent<UISlider> ();

		// One button for each language of the language CSV.
		string header = Resources.Load<TextAsset> ("Localization").text.Split ('\n') [0].Trim ();
		foreach (string language in header.Substring (header.IndexOf (',') + 1).Split (','))
			Child (gm.SelectLanguagePanel, language, true).AddComponent<SetLanguage> ()._Language = language;

		// The buttons wired to GameManager1's methods, one a method.
		GameObject buttons = Child (null, "Buttons", true);
		foreach (MethodInfo method in typeof(GameManager1).GetMethods (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (method.GetParameters ().Length == 0 && method.ReturnType == typeof(void))
				EventDelegate.Add (Child (buttons, method.Name, true).AddComponent<UIButton> ().onClick, new EventDelegate (gm, method.Name));
		// The win panel's restart button.
		EventDelegate.Add (Child (buttons, "Level_Sucess_Restart", true).AddComponent<UIButton> ().onClick, new EventDelegate (tm, "Level_Sucess_Restart"));
	}

	static GameObject Child (GameObject parent, string name, bool active)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = (parent == null) ? null : parent.transform;
		go.SetActive (active);
		return go;
	}

	static GameObject SpriteChild (GameObject parent, string name, bool active)
	{
		GameObject go = Child (parent, name, active);
		go.AddComponent<UISprite> ();
		return go;
	}

	/// <summary>
	/// A tile with four sprite children in the given order; only the number starts on.
	/// </summary>
	static GameObject TilePrefab (GameObject parent, string name, params string[] children)
	{
		GameObject tile = Child (parent, name, true);
		TileInfo info = tile.AddComponent<TileInfo> ();
		tile.AddComponent<UIButton> ();
		tile.AddComponent<UIButtonScale> ();
		foreach (string child in children) {
			UISprite sprite = SpriteChild (tile, child, child == "Number").GetComponent<UISprite> ();
			if (child == "Number")
				info.m_SpriteBurstIcon = sprite;
			else if (child == "Obstacle")
				info.m_SpriteObstacleIcon = sprite;
			else if (child == "Select")
				info.m_SpriteSelectIcon = sprite;
		}
		return tile;
	}

	static GameObject BurstPrefab (GameObject parent, string name)
	{
		GameObject burst = Child (parent, name, true);
		burst.AddComponent<BurstLine> ();
		burst.AddComponent<UISprite> ();
		return burst;
	}
}
