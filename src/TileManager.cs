/*
 * Runs a pair-matching tile board: tiles are built from GameData's converted map into a row/column
 * grid that is mirrored by the SachunsungAI movability grid, and clicks become selections that
 * clear a pair of equal tile numbers when FindPath returns a route. After a clear, levels 2 to 15,
 * and later levels through CallLevel, slide the tiles of a row or column toward the cleared cells
 * by copying tile numbers, then destroy the one tile object at the end of the run.
 * CheckRemovableCount runs after each clear to detect a win, count joinable pairs or start the
 * timed shuffle coroutine, whose isWaitingSuffer flag blocks selection and hints while it runs.
 * Progress kept in ScoreManager and GameManager1 statics, and the tile layout, are written to
 * PlayerPrefs on board creation, pause and quit. Start must run before Init and before any pause
 * or quit event, because it reads the saved-data flag and fetches the AppConfig that those
 * handlers use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TileManager : MonoBehaviour {

    /// <summary>
    /// Read only by onBtnGameExit, to switch back to the main GUI.
    /// </summary>
    public GameManager1 m_ScriptGameManager;

    /// <summary>
    /// Assigned in Start, so it is null until this component has started.
    /// </summary>
    public static TileManager instance;

    /// <summary>
    /// Parent of every tile object made by CreateTile; m_RootEffect below is the parent of the
    /// burst-line effects.
    /// </summary>
    public GameObject m_RootMap;
    public GameObject m_RootEffect;

    /// <summary>
    /// The plain prefabs serve grid_mode 0 (the 5:5 mode); any other grid_mode value uses the _8_8
    /// prefabs, in CreateTile and in CreateBurstLine alike.
    /// </summary>
    public GameObject m_PrefabTile;
    public GameObject m_PrefabTileBurstH;
    public GameObject m_PrefabTileBurstV;

    public GameObject m_PrefabTileBurstH_8_8;
    public GameObject m_PrefabTileBurstV_8_8;
    public GameObject m_PrefabTile_8_8;

    /// <summary>
    /// Mirrors the PlayerPrefs check flag: SaveTileStatus sets it, ResetMapTileStatus clears it.
    /// Init uses it to decide whether to load progress, and CreateTile skips its random swap while
    /// it is true, unless a new round or a win overrides it.
    /// </summary>
    public bool m_hasRMSGameData;

    /// <summary>
    /// Forces CreateTile to randomize the layout even when saved data exists; CreateTile clears it
    /// once it has been honoured.
    /// </summary>
    public bool startNewRound;
    /// <summary>
    /// True while StartTileShuffle runs; SelectedTile and onBtnGameHint ignore input while it is
    /// set, and DestroyAll clears it when it stops the coroutine.
    /// </summary>
    public bool isWaitingSuffer;

    /// <summary>
    /// Shows how many joinable pairs CheckRemovableCount found; it is set to "0" when the board is
    /// won.
    /// </summary>
    public UILabel m_LabelRemovableCount;

    /// <summary>
    /// Holds the movability grid and the path search. A cell marked movable is treated as empty, so
    /// every place that frees or fills an m_ArrMap cell also updates this grid. It must be fetched
    /// before CreateTile runs.
    /// </summary>
    SachunsungAI m_Algorithm;
    /// <summary>
    /// First tile of a pending pair, or null when nothing is selected.
    /// </summary>
    TileInfo m_SelectedTile;
    /// <summary>
    /// Indexed [row, col] over kMAX_ROW by kMAX_COL; a null cell is empty. Rows grow downward on
    /// screen. On the sliding levels the TileInfo objects stay in their cells and only their tile
    /// numbers move.
    /// </summary>
    TileInfo[,] m_ArrMap;

    /// <summary>
    /// Removable tiles still on the board: CreateTile adds one per removable tile and BurstTile
    /// subtracts two per cleared pair. Zero means the board is won.
    /// </summary>
    int m_nRemainCount;
    /// <summary>
    /// Set to 10 by InitValue. Each manual or automatic shuffle spends one, and CheckRemovableCount
    /// adds one on a board with no joinable pair, ending the game when the sum reaches exactly 3.
    /// </summary>
    int m_nShuffleCount;

    bool m_bPlayGame;
    /// <summary>
    /// Set in Start; both application handlers read gameStatus from it.
    /// </summary>
    private AppConfig AP;

    /// <summary>
    /// Played once for every cleared pair, by a click and by a hint alike.
    /// </summary>
    public AudioClip Right_sound;


    /// <summary>
    /// Saves only when the app is being paused (pauseStatus true) during play; resuming writes
    /// nothing. PlayerPrefs.Save flushes the values set by the two save methods.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (AP.gameStatus == GameState.Playing)
        {
            if (pauseStatus)
            {
                this.SaveProgressToRMS();
                this.SaveTileStatus();

                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// Same save as on pause, so a game in progress can be resumed on the next launch.
    /// </summary>
    void OnApplicationQuit()
    {
        if (AP.gameStatus == GameState.Playing)
        {
            this.SaveProgressToRMS();
            this.SaveTileStatus();

            PlayerPrefs.Save();
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
    // Use this for initialization
    void Start()
    {
        // The singleton and AppConfig must be ready before Init or the application handlers run.
        instance = this;
        AP = AppConfig.GetInstance();
        //load data 
        (m_hasRMSGameData) = (PlayerPrefs.GetInt(GameConstants.k_sCHECK_DATA_SAVE) == 1) ? true : false;
    }

    /// <summary>
    /// Prepares a round for the named map. Either advances the level when a win is pending, or
    /// builds the tiles and then either shuffles a fresh board or restores saved progress.
    /// </summary>
    public void Init(string _mapName)
    {
        // Loading first lets the IsGameWin test below see the saved win flag.
        if (m_hasRMSGameData)
            this.LoadProgressFromRMS();

        // Resets the shuffle budget and tile count and clears any selection before new tiles are
        // counted.
        InitValue();

        m_Algorithm = SachunsungAI.GetInstance();
        // The movability grid must be sized before CreateTile marks its cells.
        m_Algorithm.InitMapSize(GameConstants.kMAX_ROW, GameConstants.kMAX_COL);

        // Fills data.m_MapArray, which CreateTile reads cell by cell.
        GameData.GetInstance().ConvertMapData(_mapName);

        // A pending win skips tile creation here: the next level is started, the flag is cleared,
        // and the cleared flag is saved so a restart does not advance again.
        if (GameManager1.IsGameWin)
        {
            GameManager1.instance.nextLevel();
            GameManager1.IsGameWin = false;
            this.SaveProgressToRMS();
        }

        else
        {
            // CreateTile ends by saving progress from the statics, which is why the saved values
            // are read back afterwards rather than before.
            CreateTile();

            // Without saved data the new board gets an animated shuffle, which also spends one of
            // the ten shuffles.
            if (!m_hasRMSGameData)
                onBtnShuffle();
            else
                this.LoadProgressFromRMS();
        }
    }

    /// <summary>
    /// Shared by Init and init_function; m_nRemainCount must be zero here because CreateTile counts
    /// up from it.
    /// </summary>
    void InitValue()
    {
        m_nShuffleCount = 10;
        m_nRemainCount = 0;
        m_bPlayGame = true;

        UnSelectedTile();
    }

    /// <summary>
    /// Tears the board down and also wipes the saved layout through ResetMapTileStatus, so a later
    /// Init starts without saved data.
    /// </summary>
    public void DestroyAll()
    {
        // Stopping by name works because the shuffle is always started with the same string.
        StopCoroutine("StartTileShuffle");
        isWaitingSuffer = false;

        int nRow = GameConstants.kMAX_ROW;
        int nCol = GameConstants.kMAX_COL;

        // Destroys each tile object and clears its cell; m_ArrMap may already be null if the board
        // was never built.
        if (m_ArrMap != null)
            for (int a = 0; a < nRow; ++a)
                for (int b = 0; b < nCol; ++b)
                {
                    TileInfo tile = m_ArrMap[a, b];
                    if (tile == null)
                        continue;

                    Destroy(tile.gameObject);
                    m_ArrMap[a, b] = null;
                }

        m_ArrMap = null;

        m_bPlayGame = false;

        // Clears both the in-memory flag and the PlayerPrefs copy of the layout.
        this.ResetMapTileStatus();
    }


    //new arrange function

    public void init_function()
    {
        // Rebuilds the board from the map already held by GameData, with no ConvertMapData call,
        // then starts an animated shuffle.
        InitValue();

        m_Algorithm = SachunsungAI.GetInstance();
        m_Algorithm.InitMapSize(GameConstants.kMAX_ROW, GameConstants.kMAX_COL);

        CreateTile();

        onBtnShuffle();
    }

    /// <summary>
    /// Full restart: the old tiles go first, startNewRound makes CreateTile randomize even if saved
    /// data existed, and score_progress_reset puts level, blood and hints back to their starting
    /// values.
    /// </summary>
    public void Reset_Button()
    {
        DestroyAll();

        startNewRound = true;
        init_function();

        score_progress_reset();
    }

    /// <summary>
    /// Only sets the keys; flushing to storage happens in the pause and quit handlers through
    /// PlayerPrefs.Save.
    /// </summary>
    public void SaveProgressToRMS()
    {
        PlayerPrefs.SetFloat(GameConstants.k_sCurrentTime, ScoreManager.timerBuffer);
        PlayerPrefs.SetInt(GameConstants.k_sCurrentScore, ScoreManager.currentScore);
        PlayerPrefs.SetInt(GameConstants.k_sLevelNumber, GameManager1.levelNumber);
        PlayerPrefs.SetInt(GameConstants.k_sCurrentBlood, ScoreManager.blood);
        PlayerPrefs.SetInt(GameConstants.k_sCurrentHint, ScoreManager.hint);
        PlayerPrefs.SetInt(GameConstants.k_sGameIsWin, (GameManager1.IsGameWin) ? 1 : 0);
    }

    /// <summary>
    /// PlayerPrefs returns 0 for a missing key, so with nothing saved every value, including the
    /// level number, reads as 0 and the win flag as false.
    /// </summary>
    public void LoadProgressFromRMS()
    {
        ScoreManager.timerBuffer = PlayerPrefs.GetFloat(GameConstants.k_sCurrentTime);

        ScoreManager.currentScore = PlayerPrefs.GetInt(GameConstants.k_sCurrentScore);
        GameManager1.levelNumber = PlayerPrefs.GetInt(GameConstants.k_sLevelNumber);
        ScoreManager.blood = PlayerPrefs.GetInt(GameConstants.k_sCurrentBlood);
        ScoreManager.hint = PlayerPrefs.GetInt(GameConstants.k_sCurrentHint);

        GameManager1.IsGameWin = (PlayerPrefs.GetInt(GameConstants.k_sGameIsWin) > 0) ? true : false;
    }

    /// <summary>
    /// Writes an empty layout string alongside the cleared check flag so no stale layout stays
    /// stored.
    /// </summary>
    public void ResetMapTileStatus()
    {
        m_hasRMSGameData = false;

        PlayerPrefs.SetInt(GameConstants.k_sCHECK_DATA_SAVE, 0);

        string sCurSaveString = string.Empty;
        PlayerPrefs.SetString(GameConstants.k_sDATA_MAP_SAVE, sCurSaveString);
    }

    /// <summary>
    /// Serializes the board row by row into comma-terminated entries, then marks saved data as
    /// present.
    /// </summary>
    public void SaveTileStatus()
    {

        int nRow = GameConstants.kMAX_ROW;
        int nCol = GameConstants.kMAX_COL;
        string sCurSaveString = string.Empty;
        if (m_ArrMap != null)
        {
            for (int a = 0; a < nRow; ++a)
            {
                for (int b = 0; b < nCol; ++b)
                {
                    TileInfo tile = m_ArrMap[a, b];
                    if (tile == null)
                    {
                        sCurSaveString += "0,";
                    }

                    else
                    {
                        // An occupied cell stores m_nType * 1000 + m_nNo; for example type 2 with
                        // number 15 is written as "2015,". An empty cell is written as "0,".
                        sCurSaveString += "" + (tile.m_nType * 1000 + tile.m_nNo) + ",";
                    }

                }
            }
        }
        Debug.Log("Save string map ... ");
        Debug.Log(sCurSaveString);
        // The flag is set even when m_ArrMap is null, in which case the stored string is empty.
        PlayerPrefs.SetInt(GameConstants.k_sCHECK_DATA_SAVE, 1);
        PlayerPrefs.SetString(GameConstants.k_sDATA_MAP_SAVE, sCurSaveString);

        m_hasRMSGameData = true;
    }

    /// <summary>
    /// Resets level to 1, blood and hints to 10 and the win flag, asks ScoreManager to reset, then
    /// saves the result.
    /// </summary>
    public void score_progress_reset()
    {
        ScoreManager.timerCounter = true;
        ScoreManager.instance.scoreText.text = "" + ScoreManager.currentScore;
        GameManager1.levelNumber = 1;
        ScoreManager.blood = 10;
        ScoreManager.hint = 10;
        GameManager1.IsGameWin = false;
        ScoreManager.instance.Reset();

        SaveProgressToRMS();
    }

    /// <summary>
    /// Starts a new board after a win: swaps the win panel for the play panel and builds tiles with
    /// startNewRound set so the layout is randomized.
    /// </summary>
    public void Level_Sucess_Restart()
    {

        GameManager1.instance.youWin_panel.SetActive(false);
        GameManager1.instance.onScreen_panel.SetActive(true);

        startNewRound = true;
        CreateTile();

        score_progress_reset();
    }
    //. new arrange function  ends

    public void CreateTile()
    {
        // Builds one tile object per occupied map cell, wires its click handlers, marks the
        // movability grid, and randomizes the layout on a fresh round.
        GameData data = GameData.GetInstance();

        int nRow = GameConstants.kMAX_ROW;
        int nCol = GameConstants.kMAX_COL;
        // A new array replaces any previous one, so every cell starts null until a tile is placed
        // in it.
        m_ArrMap = new TileInfo[nRow, nCol];

        // Both branches do the same work; they differ only in prefab, position constants and which
        // child object is switched on.
        if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
        {

            for (int r = 0; r < nRow; ++r)
                for (int c = 0; c < nCol; ++c)
                {
                    // Columns step right and rows step down: r = 2, c = 3 lands at x =
                    // kMAP_START_X + 3 * kTILE_WIDTH and y = kMAP_START_Y - 2 * kTILE_HEIGHT.
                    float tilePosX = GameConstants.kMAP_START_X + c * GameConstants.kTILE_WIDTH;
                    float tilePosY = GameConstants.kMAP_START_Y - r * GameConstants.kTILE_HEIGHT;

                    Tile tile = data.m_MapArray[r, c];
                    // A map cell with no tile stays null in m_ArrMap and is marked movable, so
                    // paths may run through it.
                    if (tile == null)
                    {
                        m_Algorithm.SetMoveAble(r, c, true);
                        continue;
                    }
                    GameObject obj = NGUITools.AddChild(m_RootMap, m_PrefabTile);
                    obj.transform.localPosition = new Vector3(tilePosX, tilePosY, 0.0f);
                    // Child index 3 of the 5:5 prefab is switched on here; the other mode switches
                    // on child index 0 instead.
                    obj.transform.GetChild(3).gameObject.SetActive(true);

                    TileInfo ptileinfo = obj.GetComponent<TileInfo>();

                    ptileinfo.Init(tile);
                    UIButton btnTile = obj.GetComponent<UIButton>();
                    // The click handler gets this tile's TileInfo as its argument, so one method
                    // serves every tile.
                    AddTileEvent(btnTile, ptileinfo, this.gameObject.GetComponent<TileManager>(), "onBtnSelectedTile");
                    // Tiles that cannot be removed are not counted toward a win and lose their
                    // scale-on-press effect.
                    if (ptileinfo.m_bRemovable) // 블럭 카운트
                        m_nRemainCount++;
                    else
                        obj.GetComponent<UIButtonScale>().enabled = false;

                    // Tiles of type 300 get a second click handler on their TileUnknown component,
                    // called without arguments, besides the normal selection handler.
                    switch (tile.m_nType)
                    {
                        case 300:
                            AddTileEvent(btnTile, null, obj.GetComponent<TileUnknown>(), "onBtnSelected");
                            break;
                    }

                    // An occupied cell blocks paths until a clear or a shift frees it.
                    m_Algorithm.SetMoveAble(r, c, false);
                    m_ArrMap[r, c] = ptileinfo;
                }
        }
        else
        {
            for (int r = 0; r < nRow; ++r)
                for (int c = 0; c < nCol; ++c)
                {
                    float tilePosX = GameConstants.kMAP_START_X_8_8 + c * GameConstants.kTILE_WIDTH_8;
                    float tilePosY = GameConstants.kMAP_START_Y_8_8 - r * GameConstants.kTILE_HEIGHT_8;

                    Tile tile = data.m_MapArray[r, c];
                    if (tile == null)
                    {
                        m_Algorithm.SetMoveAble(r, c, true);
                        continue;
                    }
                    GameObject obj = NGUITools.AddChild(m_RootMap, m_PrefabTile_8_8);
                    obj.transform.GetChild(0).gameObject.SetActive(true);
                    obj.transform.localPosition = new Vector3(tilePosX, tilePosY, 0.0f);

                    TileInfo ptileinfo = obj.GetComponent<TileInfo>();


                    ptileinfo.Init(tile);
                    UIButton btnTile = obj.GetComponent<UIButton>();
                    AddTileEvent(btnTile, ptileinfo, this.gameObject.GetComponent<TileManager>(), "onBtnSelectedTile");
                    if (ptileinfo.m_bRemovable) // 블럭 카운트
                        m_nRemainCount++;
                    else
                        obj.GetComponent<UIButtonScale>().enabled = false;

                    switch (tile.m_nType)
                    {
                        case 300:
                            AddTileEvent(btnTile, null, obj.GetComponent<TileUnknown>(), "onBtnSelected");
                            break;
                    }

                    m_Algorithm.SetMoveAble(r, c, false);
                    m_ArrMap[r, c] = ptileinfo;
                }
        }

        // The random swap runs on a fresh board, when a new round is forced, or after a win; a
        // restored board keeps the layout that GameData produced.
        if (!m_hasRMSGameData || startNewRound || GameManager1.IsGameWin)
        {
            if (startNewRound)
                startNewRound = false;

            // These are 200 attempts, not 200 swaps: draws that hit the same cell, an empty cell
            // or an unremovable tile are skipped and still count.
            for (int rndIdx = 0; rndIdx < 200; ++rndIdx)
            {
                int rndRow1 = NGUITools.RandomRange(0, GameConstants.kMAX_ROW - 1);
                int rndCol1 = NGUITools.RandomRange(0, GameConstants.kMAX_COL - 1);
                int rndRow2 = NGUITools.RandomRange(0, GameConstants.kMAX_ROW - 1);
                int rndCol2 = NGUITools.RandomRange(0, GameConstants.kMAX_COL - 1);

                if (rndRow1 == rndRow2 && rndCol1 == rndCol2)
                    continue;

                TileInfo tile1 = m_ArrMap[rndRow1, rndCol1];
                TileInfo tile2 = m_ArrMap[rndRow2, rndCol2];
                if (tile1 == null || tile2 == null)
                    continue;
                if (!tile1.m_bRemovable || !tile2.m_bRemovable)
                    continue;


                // Tiles whose number is above 99 never take part in the swap, so they keep their
                // numbers.
                if (tile1.m_nNo > 99 || tile2.m_nNo > 99)
                {
                    continue;
                }
                //locking fixed sprite

                int typeTmp = tile1.m_nNo;
                // Only tile numbers trade places; both TileInfo objects stay in their cells, which
                // keeps m_ArrMap and the movability grid valid.
                m_ArrMap[rndRow1, rndCol1].UpdateSpriteTile(tile2.m_nNo);
                m_ArrMap[rndRow2, rndCol2].UpdateSpriteTile(typeTmp);
            }
        }

        // The layout and progress are stored right after creation, which turns on
        // m_hasRMSGameData.
        SaveTileStatus();
        SaveProgressToRMS();
    }

    /// <summary>
    /// Adds a click delegate that calls _func on _target; with a non-null _obj the delegate passes
    /// _obj as the method's single argument.
    /// </summary>
    void AddTileEvent(UIButton _btn, Object _obj, MonoBehaviour _target, string _func)
    {
        if (_obj == null)
        {
            EventDelegate e = new EventDelegate(_target, _func);
            EventDelegate.Add(_btn.onClick, e);
        }
        else
        {
            // The parameter slot is filled after construction; the delegate exposes it from the
            // named method's signature, which has one argument here.
            EventDelegate.Parameter p = new EventDelegate.Parameter();
            p.obj = _obj;
            EventDelegate e = new EventDelegate(_target, _func);
            e.parameters[0] = p;

            EventDelegate.Add(_btn.onClick, e);
        }
    }
    /// <summary>
    /// Does nothing once all tiles are cleared or when the shuffle counter is at zero; otherwise
    /// spends one shuffle and starts the coroutine.
    /// </summary>
    public void onBtnShuffle()
    {
        if (m_nRemainCount == 0)
            return;

        if (m_nShuffleCount > 0)
        {
            m_nShuffleCount--;

            StartCoroutine("StartTileShuffle");
        }
    }

    /// <summary>
    /// Starts a shuffle with no counter check and no cost.
    /// </summary>
    public void RequestForceShuffle()
    {
        StartCoroutine("StartTileShuffle");
    }

    /// <summary>
    /// Same as onBtnShuffle, but each shuffle also costs one blood and updates its label; the
    /// coroutine ends the game if blood has already run out.
    /// </summary>
    public void onBtnRefresh()
    {
        if (m_nRemainCount == 0)
            return;
        if (m_nShuffleCount > 0)
        {
            
            m_nShuffleCount--;
            ScoreManager.blood--;
            ScoreManager.instance.bloodText.text = "" + ScoreManager.blood;
            StartCoroutine("StartTileShuffle");
        }
    }

    /// <summary>
    /// Click handler for every tile: first click selects, a second click on the same tile
    /// deselects, a click on a different number moves the selection, and a click on an equal number
    /// tries to clear the pair.
    /// </summary>
    public void onBtnSelectedTile(TileInfo _info)
    {
        // An untouchable tile of type 200 breaks its ice on a click instead of being selected;
        // other untouchable tiles ignore the click.
        if (_info.m_bTouchable == false)
        {
            if (_info.m_nType == 200)
                _info.m_TileIce.Break();
            return;
        }

        if (!_info.m_bRemovable)
            return;

        // 하나도 선택된 타일이 없는 경우
        if (m_SelectedTile == null)
        {
            SelectedTile(_info);
            return;
        }

        // 같은 타일인 경우
        if (m_SelectedTile == _info)
        {
            UnSelectedTile();
            return;
        }

        // 다른 타일인 경우
        if (m_SelectedTile.m_nNo != _info.m_nNo)
        {
            UnSelectedTile();
            SelectedTile(_info);
            return;
        }

        // 해결된 경우
        List<Coord> list = m_Algorithm.FindPath(m_SelectedTile.m_nRow, m_SelectedTile.m_nCol, _info.m_nRow, _info.m_nCol);
        // A null route leaves both tiles in place and only drops the selection at the end.
        if (list != null)
        {
            // BurstTile runs before the level shift, so the shift functions see the tiles'
            // positions as they were when clicked.
            BurstTile(m_SelectedTile, _info);
            CreateBurstLine(list);

            GetComponent<AudioSource>().PlayOneShot(Right_sound);

            // Each cleared pair is worth 10 points.
            ScoreManager.currentScore += 10;
            ScoreManager.instance.scoreText.text = "" + ScoreManager.currentScore;
            // Levels 2 to 15 each have their own shift rule; levels above 15 reuse them through
            // CallLevel, and level 1 has no shift because BurstTile already freed both cells.
            if (GameManager1.levelNumber == 2)
            {
                grid_down(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 3)
            {
                grid_up(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 4)
            {
                grid_right(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 5)
            {
                grid_left(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 6)
            {
                GameLevel_6(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 7)
            {
                GameLevel_7(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 8)
            {
                GameLevel_8(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 9)
            {
                GameLevel_9(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 10)
            {
                GameLevel_10(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 11)
            {
                GameLevel_11(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 12)
            {
                GameLevel_12(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 13)
            {
                GameLevel_13(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 14)
            {
                GameLevel_14(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber == 15)
            {
                GameLevel_15(m_SelectedTile, _info);
            }
            else if (GameManager1.levelNumber > 15)
            {
                CallLevel(m_SelectedTile, _info);
            }
            // Runs after the shift so the pair count reflects the settled board.
            CheckRemovableCount();

        }
        // The selection is cleared on both outcomes; it has to stay set until the shift call above
        // has used it.
        UnSelectedTile();
    }


    /// <summary>
    /// Clears the first joinable pair found in row-major order, exactly as a successful click
    /// would, and spends one hint. It does nothing during a shuffle, with no hints left, or when no
    /// pair is found.
    /// </summary>
    public void onBtnGameHint()
    {
        if (isWaitingSuffer)
            return;

        if (ScoreManager.hint <= 0)
            return;

        int shuffleCount = 0;
        for (int r = 0; r < GameConstants.kMAX_ROW; ++r)
        {
            for (int c = 0; c < GameConstants.kMAX_COL; ++c)
            {
                TileInfo info_1 = m_ArrMap[r, c];
                if (info_1 == null)
                    continue;

                if (info_1.m_bRemovable == false)
                    continue;

                // On the first inner pass cSub is set to c and the loop's increment moves it to c
                // + 1, so each tile is compared only with the cells after it in scan order.
                bool first = true;
                for (int rSub = r; rSub < GameConstants.kMAX_ROW; ++rSub)
                {
                    for (int cSub = 0; cSub < GameConstants.kMAX_COL; ++cSub)
                    {
                        if (first == true)
                        {
                            cSub = c;
                            first = false;
                        }

                        else
                        {
                            TileInfo info_2 = m_ArrMap[rSub, cSub];
                            if (info_2 == null)
                                continue;
                            if (info_1.m_nNo != info_2.m_nNo)
                                continue;
                            if (info_2.m_bRemovable == false)
                                continue;

                            // Pairs must share a number and both be removable before the path
                            // search is run.
                            List<Coord> list = m_Algorithm.FindPath(r, c, rSub, cSub);
                            if (info_2 != null && list != null)
                            {
                                Debug.Log("1 : row : col :" + info_1.m_nRow + "," + info_1.m_nCol);
                                Debug.Log("2 : row : col :" + info_2.m_nRow + "," + info_2.m_nCol);

                                BurstTile(info_1, info_2);
                                CreateBurstLine(list);

                                GetComponent<AudioSource>().PlayOneShot(Right_sound);

                                ScoreManager.currentScore += 10;
                                ScoreManager.instance.scoreText.text = "" + ScoreManager.currentScore;

                                // The hint is spent only when a pair is actually cleared.
                                if (ScoreManager.hint > 0)
                                {
                                    ScoreManager.hint--;
                                    ScoreManager.instance.hintText.text = "" + ScoreManager.hint;
                                }

                                // Applies the same level shift table as onBtnSelectedTile.
                                if (GameManager1.levelNumber == 2)
                                {
                                    grid_down(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 3)
                                {
                                    grid_up(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 4)
                                {
                                    grid_right(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 5)
                                {
                                    grid_left(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 6)
                                {
                                    GameLevel_6(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 7)
                                {
                                    GameLevel_7(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 8)
                                {
                                    GameLevel_8(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 9)
                                {
                                    GameLevel_9(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 10)
                                {
                                    GameLevel_10(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 11)
                                {
                                    GameLevel_11(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 12)
                                {
                                    GameLevel_12(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 13)
                                {
                                    GameLevel_13(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 14)
                                {
                                    GameLevel_14(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber == 15)
                                {
                                    GameLevel_15(info_1, info_2);
                                }
                                else if (GameManager1.levelNumber > 15)
                                {
                                    CallLevel(info_1, info_2);
                                }
                                CheckRemovableCount();
                                // Returns after the first pair so a hint clears exactly one pair.
                                return;
                            }
                        }


                    }
                }
            }
            Debug.Log("shufflecount:" + shuffleCount);
        }

    }


    //levels
    public void CallLevel(TileInfo m_SelectedTile, TileInfo _info)
    {
        // Maps levels above 15 onto the shift rules of levels 2 to 15 by the remainder of 16.
        int orighint = 0;
        // Level 17 gives 1 and shifts like level 2; level 30 gives 14 and behaves like level 15.
        // Level 32 gives 0 and level 31 gives 15, and neither shifts, since BurstTile already
        // freed their cells.
        orighint = GameManager1.levelNumber % 16;
        Debug.Log("levelno" + orighint);
        if (orighint == 0)
        {
            return;
        }
        else if (orighint == 1)
        {
            grid_down(m_SelectedTile, _info);
        }
        else if (orighint == 2)
        {
            grid_up(m_SelectedTile, _info);
        }
        else if (orighint == 3)
        {
            grid_right(m_SelectedTile, _info);
        }
        else if (orighint == 4)
        {
            grid_left(m_SelectedTile, _info);
        }
        else if (orighint == 5)
        {
            GameLevel_6(m_SelectedTile, _info);
        }
        else if (orighint == 6)
        {
            GameLevel_7(m_SelectedTile, _info);
        }
        else if (orighint == 7)
        {
            GameLevel_8(m_SelectedTile, _info);
        }
        else if (orighint == 8)
        {
            GameLevel_9(m_SelectedTile, _info);
        }
        else if (orighint == 9)
        {
            GameLevel_10(m_SelectedTile, _info);
        }
        else if (orighint == 10)
        {
            GameLevel_11(m_SelectedTile, _info);
        }
        else if (orighint == 11)
        {
            GameLevel_12(m_SelectedTile, _info);
        }
        else if (orighint == 12)
        {
            GameLevel_13(m_SelectedTile, _info);
        }
        else if (orighint == 13)
        {
            GameLevel_14(m_SelectedTile, _info);
        }
        else if (orighint == 14)
        {
            GameLevel_15(m_SelectedTile, _info);
        }

    }


    //UI Call on functions 
    void CalledOff(TileInfo tile)
    {
        // Hides every child sprite of the tile; each child is expected to carry a UISprite.
        for (int i = 0; i < tile.transform.childCount; i++)
        {
            tile.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = false;
        }

    }

    void CalledOn(TileInfo tile)
    {
        // Shows every child sprite of the tile again, reversing CalledOff.
        for (int i = 0; i < tile.transform.childCount; i++)
        {
            tile.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = true;
        }

    }
    //levels revert

    void grid_down(TileInfo _info1, TileInfo _info2)
    {
        bool samecol = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            samecol = true;
        }
        //selected tile same column so direct src to des deletion
        if (samecol)
        {
            // The upper tile (smaller row) is shifted first: a downward shift touches only cells
            // at or above the tile, so the lower tile's cell keeps its number for the second
            // phase.
            if (_info1.m_nRow < _info2.m_nRow)
            {
                RemoveTileLevel2Phase1(_info1, _info2);
            }
            else
            {
                RemoveTileLevel2Phase1(_info2, _info1);
            }
        }

        else
        {
            RemoveTileLevel2Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// Closes the gap left by _info1 by sliding the tiles above it down one cell, then handles
    /// _info2 the same way in phase 2.
    /// </summary>
    void RemoveTileLevel2Phase1(TileInfo _info1, TileInfo _info2)
    {
        int rowCntDown = _info1.m_nRow - 1;
        Debug.Log("row count :" + (rowCntDown));
        // Searches upward for the first movable cell; the scan has no lower bound, so a movable
        // cell must exist above the tile in that column. Example: tile at row 4, rows 1 to 3
        // filled, row 0 movable gives rowCntDown = 0.
        for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown);

        // Continuing the example, rows 4, 3 and 2 take the numbers of rows 3, 2 and 1.
        for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
        {
            m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
        }


        // The topmost cell of the run, row 1 in the example, becomes empty: it is marked movable
        // and its object destroyed.
        m_Algorithm.SetMoveAble(rowCntDown + 1, _info1.m_nCol, true);

        Destroy(m_ArrMap[rowCntDown + 1, _info1.m_nCol].gameObject);
        m_ArrMap[rowCntDown + 1, _info1.m_nCol] = null;

        // Phase 2 runs on the board as phase 1 left it.
        RemoveTileLevel2Phase2(_info2);
    }

    /// <summary>
    /// Same downward slide as phase 1, for the second tile of the pair.
    /// </summary>
    void RemoveTileLevel2Phase2(TileInfo _info1)
    {
        int rowCntDown = _info1.m_nRow - 1;
        for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown);
        for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
        {
            m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
        }

        int ro = rowCntDown;
        int cc = _info1.m_nCol;
        Debug.Log("row" + (ro + 1) + "col" + cc);

        m_Algorithm.SetMoveAble(ro + 1, cc, true);

        Destroy(m_ArrMap[ro + 1, cc].gameObject);
        m_ArrMap[ro + 1, cc] = null;

    }

    /// <summary>
    /// Slides the tiles below each cleared tile up by one cell; the sprites of both tiles are
    /// hidden during the shift and shown again afterwards.
    /// </summary>
    void grid_up(TileInfo _info1, TileInfo _info2)
    {
        //To call off tile 2 indexes of upper tiles who are hinding from user.
        CalledOff(_info1);
        CalledOff(_info2);



        (_info2.transform.GetChild(0).gameObject.GetComponent<UISprite>()).enabled = false;


        bool samecol = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            samecol = true;
        }
        //selected tile same column so direct src to des deletion
        if (samecol)
        {
            // The lower tile (larger row) is shifted first: an upward shift touches only cells at
            // or below the tile, so the upper tile is left as it was.
            if (_info1.m_nRow < _info2.m_nRow)
            {

                RemoveTileLevel3Phase1(_info2, _info1);
            }
            else
            {
                RemoveTileLevel3Phase1(_info1, _info2);
            }
        }

        else
        {
            RemoveTileLevel3Phase1(_info1, _info2);
        }

        CalledOn(_info1);
        CalledOn(_info2);
    }

    /// <summary>
    /// Closes the gap by sliding tiles up; the scan for an empty cell starts at row 1, not at the
    /// tile.
    /// </summary>
    void RemoveTileLevel3Phase1(TileInfo _info1, TileInfo _info2)
    {
        int rowCntup = 1;
        // Example: rows 1 to 6 filled and row 7 movable gives rowCntup = 7; for a tile at row 3,
        // rows 3, 4 and 5 then take the numbers of rows 4, 5 and 6, and row 6 is emptied.
        for (; !m_Algorithm.GetMovable(rowCntup, _info1.m_nCol); ++rowCntup) ;
        for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntup - 1; ++rowCntUp)
        {
            Debug.Log("des+row:" + rowCntUp);
            m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
        }

        int ro = rowCntup;
        int cc = _info1.m_nCol;
        m_Algorithm.SetMoveAble(ro - 1, cc, true);

        Destroy(m_ArrMap[ro - 1, cc].gameObject);
        m_ArrMap[ro - 1, cc] = null;

        RemoveTileLevel3Phase2(_info2);

    }

    /// <summary>
    /// Same upward slide as phase 1, for the second tile.
    /// </summary>
    void RemoveTileLevel3Phase2(TileInfo _info1)
    {

        int rowCntup = 1;
        for (; !m_Algorithm.GetMovable(rowCntup, _info1.m_nCol); ++rowCntup) ;
        for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntup - 1; ++rowCntUp)
        {
            m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
        }

        int ro = rowCntup;
        int cc = _info1.m_nCol;
        Debug.Log("row" + ro + "col" + cc);
        m_Algorithm.SetMoveAble(ro - 1, cc, true);

        Destroy(m_ArrMap[ro - 1, cc].gameObject);
        m_ArrMap[ro - 1, cc] = null;

    }

    /// <summary>
    /// Slides the tiles to the right of each cleared tile left by one cell.
    /// </summary>
    void grid_left(TileInfo _info1, TileInfo _info2)
    {
        bool samcol = false;
        if (_info1.m_nRow == _info2.m_nRow)
        {
            samcol = true;
        }
        //src selected and then layer changes to des
        if (samcol)
        {
            // The right-hand tile (larger column) is shifted first: a leftward shift touches only
            // cells at or right of the tile.
            if (_info1.m_nCol < _info2.m_nCol)
            {
                RemoveTileLevel4Phase1(_info2, _info1);
            }
            else
            {
                RemoveTileLevel4Phase1(_info1, _info2);
            }
        }
        else
        {
            RemoveTileLevel4Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// Scans right from the next column for a movable cell, with no upper bound, then shifts the
    /// run left.
    /// </summary>
    void RemoveTileLevel4Phase1(TileInfo _info1, TileInfo _info2)
    {
        int Colcnt = _info1.m_nCol + 1;
        // Example: tile at column 2, columns 3 and 4 filled, column 5 movable gives Colcnt = 5;
        // columns 2 and 3 take the numbers of 3 and 4, and column 4 is emptied.
        for (; !m_Algorithm.GetMovable(_info1.m_nRow, Colcnt); Colcnt++) ;
        for (int Col = _info1.m_nCol; Col < Colcnt - 1; Col++)
        {
            m_ArrMap[_info1.m_nRow, Col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, Col + 1].m_nNo);
        }

        int ro = _info1.m_nRow;
        int cc = Colcnt;
        m_Algorithm.SetMoveAble(ro, cc - 1, true);

        Destroy(m_ArrMap[ro, cc - 1].gameObject);
        m_ArrMap[ro, cc - 1] = null;

        RemoveTileLevel4Phase2(_info2);

    }


    /// <summary>
    /// Same leftward slide as phase 1, for the second tile.
    /// </summary>
    void RemoveTileLevel4Phase2(TileInfo _info1)
    {
        int Colcnt = _info1.m_nCol + 1;
        for (; !m_Algorithm.GetMovable(_info1.m_nRow, Colcnt); Colcnt++) ;
        for (int Col = _info1.m_nCol; Col < Colcnt - 1; Col++)
        {
            m_ArrMap[_info1.m_nRow, Col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, Col + 1].m_nNo);
        }

        int ro = _info1.m_nRow;
        int cc = Colcnt;
        m_Algorithm.SetMoveAble(ro, cc - 1, true);

        Destroy(m_ArrMap[ro, cc - 1].gameObject);
        m_ArrMap[ro, cc - 1] = null;
    }


    /// <summary>
    /// Slides the tiles to the left of each cleared tile right by one cell.
    /// </summary>
    void grid_right(TileInfo _info1, TileInfo _info2)
    {
        bool samrow = false;
        if (_info1.m_nRow == _info1.m_nRow)
        {
            samrow = true;
        }
        //src selected and then layer changes to des
        if (samrow)
        {
            // The left-hand tile (smaller column) is shifted first: a rightward shift touches only
            // cells at or left of the tile.
            if (_info1.m_nCol < _info2.m_nCol)
            {
                RemoveTileLevel5Phase1(_info1, _info2);
            }
            else
            {
                RemoveTileLevel5Phase1(_info2, _info1);
            }
        }
        else
        {
            RemoveTileLevel5Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// Scans left from the previous column for a movable cell, then shifts the run right.
    /// </summary>
    void RemoveTileLevel5Phase1(TileInfo _info1, TileInfo _info2)
    {
        int Colcnt = _info1.m_nCol - 1;
        Debug.Log("colnumberselected1:" + Colcnt);
        // Example: tile at column 6, columns 3 to 5 filled, column 2 movable gives Colcnt = 2;
        // columns 6, 5 and 4 take the numbers of 5, 4 and 3, and column 3 is emptied.
        for (; !m_Algorithm.GetMovable(_info1.m_nRow, Colcnt); Colcnt--) ;
        for (int Col = _info1.m_nCol; Col > Colcnt + 1; Col--)
        {
            m_ArrMap[_info1.m_nRow, Col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, Col - 1].m_nNo);
        }

        int ro = _info1.m_nRow;
        int cc = Colcnt;
        m_Algorithm.SetMoveAble(ro, cc + 1, true);

        Destroy(m_ArrMap[ro, cc + 1].gameObject);
        m_ArrMap[ro, cc + 1] = null;

        RemoveTileLevel5Phase2(_info2);
    }

    /// <summary>
    /// Same rightward slide as phase 1, for the second tile.
    /// </summary>
    void RemoveTileLevel5Phase2(TileInfo _info1)
    {
        int Colcnt = _info1.m_nCol - 1;
        for (; !m_Algorithm.GetMovable(_info1.m_nRow, Colcnt); Colcnt--) ;
        for (int Col = _info1.m_nCol; Col > Colcnt + 1; Col--)
        {
            m_ArrMap[_info1.m_nRow, Col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, Col - 1].m_nNo);
        }

        int ro = _info1.m_nRow;
        int cc = Colcnt;
        m_Algorithm.SetMoveAble(ro, cc + 1, true);

        Destroy(m_ArrMap[ro, cc + 1].gameObject);
        m_ArrMap[ro, cc + 1] = null;
    }

    /// <summary>
    /// Splits the board at row 5: in rows 0 to 4 tiles slide down as on level 2, in rows 5 and
    /// below they slide up toward row 5. The half is chosen by _info1's row.
    /// </summary>
    void GameLevel_6(TileInfo _info1, TileInfo _info2)
    {
        bool samecol = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            samecol = true;
        }
        if (samecol)
        {
            // In the top half the smaller row goes first and in the bottom half the larger row, so
            // the first shift leaves the other tile's cell unchanged.
            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nRow < _info2.m_nRow)
                {
                    RemoveTileLevel6Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel6Phase1(_info2, _info1);
                }
            }
            else
            {
                if (_info1.m_nRow > _info2.m_nRow)
                {
                    RemoveTileLevel6Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel6Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel6Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// Applies the shift for the half that holds _info1, then does the same for _info2 in phase 2.
    /// </summary>
    void RemoveTileLevel6Phase1(TileInfo _info1, TileInfo _info2)
    {
        if (_info1.m_nRow < 5)
        {


            int rowCntDown = _info1.m_nRow - 1;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;

            RemoveTileLevel6Phase2(_info2);
        }

        else
        {
            // The bottom-half scan starts at row 5 and moves down. Example: rows 5 to 8 filled and
            // row 9 movable gives 9; for a tile at row 6, rows 6 and 7 take the numbers of 7 and
            // 8, and row 8 is emptied.
            int rowCntup = 5;
            for (; !m_Algorithm.GetMovable(rowCntup, _info1.m_nCol); ++rowCntup) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntup - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntup;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet - 1, colnumber, true);

            Destroy(m_ArrMap[rowlet - 1, colnumber].gameObject);
            m_ArrMap[rowlet - 1, colnumber] = null;
            RemoveTileLevel6Phase2(_info2);

        }

    }

    /// <summary>
    /// Same split-at-row-5 slide for the second tile; the half is chosen by this tile's own row.
    /// </summary>
    void RemoveTileLevel6Phase2(TileInfo _info1)
    {
        if (_info1.m_nRow < 5)
        {
            int rowCntDown = _info1.m_nRow - 1;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;
        }
        else
        {
            int rowCntup = 5;
            for (; !m_Algorithm.GetMovable(rowCntup, _info1.m_nCol); ++rowCntup) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntup - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }
            Debug.Log("rowcount" + rowCntup);
            int rowlet = rowCntup;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet - 1, colnumber, true);

            Destroy(m_ArrMap[rowlet - 1, colnumber].gameObject);
            m_ArrMap[rowlet - 1, colnumber] = null;
        }
    }

    /// <summary>
    /// Splits each row by column: on the left side tiles slide left, on the right side they slide
    /// right, and only same-row pairs are ordered.
    /// </summary>
    void GameLevel_7(TileInfo _info1, TileInfo _info2)
    {
        // Both grid modes use 10, and it is passed on as colpattern.
        int zeroly;
        if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
        {
            zeroly = 10;
        }
        else
        {
            zeroly = 10;
        }

        bool same = false;
        if (_info1.m_nRow == _info2.m_nRow)
        {
            same = true;
        }
        // On the left side the larger column goes first and on the right side the smaller column,
        // so the first shift leaves the other tile untouched.
        if (same)
        {
            if (_info1.m_nCol < zeroly)
            {
                if (_info1.m_nCol > _info2.m_nCol)
                {
                    RemoveTileLevel7Phase1(_info1, _info2, zeroly);
                }
                else
                {
                    RemoveTileLevel7Phase1(_info2, _info1, zeroly);
                }
            }
            else
            {
                Debug.Log("rightside");
                if (_info1.m_nCol < _info2.m_nCol)
                {
                    RemoveTileLevel7Phase1(_info1, _info2, zeroly);
                }
                else
                {
                    RemoveTileLevel7Phase1(_info2, _info1, zeroly);
                }
            }
        }
        else
        {
            RemoveTileLevel7Phase1(_info1, _info2, zeroly);
        }

    }
    /// <summary>
    /// Columns below colpattern - 1, that is below 9, slide left; column 9 and above slide right.
    /// </summary>
    void RemoveTileLevel7Phase1(TileInfo _info1, TileInfo _info2, int colpattern)
    {
        Debug.Log("" + _info1.m_nCol);
        if (_info1.m_nCol < colpattern - 1) //lhs
        {
            Debug.Log("left side");
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 6; //8:8 mode 
            }
            Debug.Log("loggggg:" + m_Algorithm.GetMovable(_info1.m_nRow, mColcnt));
            // Scans right from column 1 (5:5 mode) or 6 (other mode) and stops at the first
            // movable cell or at column 9. Example in 5:5 mode: tile at column 3, columns 1 to 5
            // filled, column 6 movable gives 6; columns 3 and 4 take from 4 and 5, and column 5 is
            // emptied.
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt) && mColcnt < colpattern - 1; ++mColcnt) //condition to stop
                ;
            Debug.Log("descol" + mColcnt);
            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int row_pos = _info1.m_nRow;
            int col_pos = mColcnt;
            m_Algorithm.SetMoveAble(row_pos, col_pos - 1, true);

            Destroy(m_ArrMap[row_pos, col_pos - 1].gameObject);
            m_ArrMap[row_pos, col_pos - 1] = null;
            RemoveTileLevel7Phase2(_info2, colpattern);

        }
        else //- rhs
        {
            Debug.Log("right side");
            int mColcnt = _info1.m_nCol;
            // Starts at the tile's own column and stops at the first movable cell or once the
            // column drops below 9. Example: tile at column 12 with columns 9 to 11 filled stops
            // at 8; columns 12, 11 and 10 take from 11, 10 and 9, and column 9 is emptied.
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt) && mColcnt >= colpattern - 1; mColcnt--) ;

            for (int col = _info1.m_nCol; col > mColcnt + 1; --col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col - 1].m_nNo);
            }

            int row_pos = _info1.m_nRow;
            int col_pos = mColcnt;
            m_Algorithm.SetMoveAble(row_pos, col_pos + 1, true);

            Destroy(m_ArrMap[row_pos, col_pos + 1].gameObject);
            m_ArrMap[row_pos, col_pos + 1] = null;
            RemoveTileLevel7Phase2(_info2, colpattern);


        }



    }

    /// <summary>
    /// Same two-sided column slide for the second tile, with the side chosen by its own column.
    /// </summary>
    void RemoveTileLevel7Phase2(TileInfo _info1, int colpattern) //des
    {
        if (_info1.m_nCol < colpattern - 1) //lhs
        {
            Debug.Log("left side");
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 6; //8:8 mode 
            }

            Debug.Log("left side");
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt) && mColcnt < colpattern - 1; ++mColcnt) ;
            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int row_pos = _info1.m_nRow;
            int col_pos = mColcnt;
            m_Algorithm.SetMoveAble(row_pos, col_pos - 1, true);

            Destroy(m_ArrMap[row_pos, col_pos - 1].gameObject);
            m_ArrMap[row_pos, col_pos - 1] = null;



        }
        else //- rhs
        {
            Debug.Log("right side");
            int mColcnt = _info1.m_nCol;
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt) && mColcnt >= colpattern - 1; mColcnt--) ;

            for (int col = _info1.m_nCol; col > mColcnt + 1; --col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col - 1].m_nNo);
            }

            int row_pos = _info1.m_nRow;
            int col_pos = mColcnt;
            m_Algorithm.SetMoveAble(row_pos, col_pos + 1, true);

            Destroy(m_ArrMap[row_pos, col_pos + 1].gameObject);
            m_ArrMap[row_pos, col_pos + 1] = null;


        }


    }

    /// <summary>
    /// Splits at row 5: in rows 0 to 4 tiles slide up toward row 0, in rows 5 and below they slide
    /// down toward row 5.
    /// </summary>
    void GameLevel_8(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            same = true;
        }
        if (same)
        {
            // In the top half the larger row goes first, in the bottom half the smaller row, so
            // the first shift leaves the other tile untouched.
            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nRow > _info2.m_nRow)
                {
                    RemoveTileLevel8Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel8Phase1(_info2, _info1);
                }
            }
            else
            {
                if (_info1.m_nRow < _info2.m_nRow)
                {
                    RemoveTileLevel8Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel8Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel8Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// Both scans are bounded by row 5, so a run never crosses between the halves.
    /// </summary>
    void RemoveTileLevel8Phase1(TileInfo _info1, TileInfo _info2)
    {
        if (_info1.m_nRow < 5)
        {
            Debug.Log("up");
            int rowCntup = 1;
            // Stops at the first movable row or at 5. Example: tile at row 2, rows 1 to 3 filled,
            // row 4 movable gives 4; row 2 takes row 3's number and row 3 is emptied. With rows 1
            // to 4 all filled it stops at 5 and empties row 4.
            for (; !m_Algorithm.GetMovable(rowCntup, _info1.m_nCol) && rowCntup < 5; ++rowCntup) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntup - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntup;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet - 1, colnumber, true);

            Destroy(m_ArrMap[rowlet - 1, colnumber].gameObject);
            m_ArrMap[rowlet - 1, colnumber] = null;


            RemoveTileLevel8Phase2(_info2);
        }

        else
        {
            Debug.Log("up");
            int rowCntDown = _info1.m_nRow - 1;
            // Stops at the first movable row or once the row drops below 5. Example: tile at row 7
            // with rows 5 and 6 filled stops at 4; rows 7 and 6 take from 6 and 5, and row 5 is
            // emptied.
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol) && rowCntDown >= 5; --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;

            RemoveTileLevel8Phase2(_info2);
        }
    }


    /// <summary>
    /// Same bounded up/down slide for the second tile, with the half chosen by its own row.
    /// </summary>
    void RemoveTileLevel8Phase2(TileInfo _info1)
    {
        if (_info1.m_nRow < 5)
        {
            int rowCntup = 1;
            for (; !m_Algorithm.GetMovable(rowCntup, _info1.m_nCol) && rowCntup < 5; ++rowCntup) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntup - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }
            Debug.Log("rowcount" + rowCntup);
            int rowlet = rowCntup;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet - 1, colnumber, true);

            Destroy(m_ArrMap[rowlet - 1, colnumber].gameObject);
            m_ArrMap[rowlet - 1, colnumber] = null;
        }
        else
        {
            int rowCntDown = _info1.m_nRow - 1;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol) && rowCntDown >= 5; --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;
        }
    }
    /// <summary>
    /// Splits each row at column 9: columns 0 to 8 slide right toward column 8, columns 9 and above
    /// slide left toward column 9.
    /// </summary>
    void GameLevel_9(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nRow == _info1.m_nRow)
        {
            same = true;
        }
        if (same)
        {
            // On the left the smaller column goes first, on the right the larger one, so the first
            // shift leaves the other tile untouched.
            if (_info1.m_nCol < 9)
            {
                if (_info1.m_nCol < _info2.m_nCol)
                {
                    RemoveTileLevel9Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel9Phase1(_info2, _info1);
                }
            }
            else
            {
                if (_info1.m_nCol > _info2.m_nCol)
                {
                    RemoveTileLevel9Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel9Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel9Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// The variable names say rows, but both branches move along the tile's row, through columns.
    /// </summary>
    void RemoveTileLevel9Phase1(TileInfo _info1, TileInfo _info2)
    {
        Debug.Log("_iiiinfo" + (_info1.m_nCol));
        if (_info1.m_nCol < 9)
        {

            // The scan starts at column 8 and moves left. Example: tile at column 6, columns 4 to
            // 8 filled, column 3 movable gives 3; columns 6 and 5 take from 5 and 4, and column 4
            // is emptied.
            int rowCntDown = 8;
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, rowCntDown); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nCol; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[_info1.m_nRow, rowCntUp].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, rowCntUp - 1].m_nNo);
            }

            int rowlet = _info1.m_nRow;
            int colnumber = rowCntDown;
            m_Algorithm.SetMoveAble(rowlet, colnumber + 1, true);

            Destroy(m_ArrMap[rowlet, colnumber + 1].gameObject);
            m_ArrMap[rowlet, colnumber + 1] = null;
            RemoveTileLevel9Phase2(_info2);
        }

        else
        {
            // The scan starts at column 9 and moves right to the first movable cell; tiles between
            // the tile and that cell slide left.
            int rowCntup = 9;
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, rowCntup); ++rowCntup) ;
            for (int rowCntUp = _info1.m_nCol; rowCntUp < rowCntup - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[_info1.m_nRow, rowCntUp].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, rowCntUp + 1].m_nNo);
            }

            int rowlet = _info1.m_nRow;
            int colnumber = rowCntup;
            m_Algorithm.SetMoveAble(rowlet, colnumber - 1, true);

            Destroy(m_ArrMap[rowlet, colnumber - 1].gameObject);
            m_ArrMap[rowlet, colnumber - 1] = null;
            RemoveTileLevel9Phase2(_info2);
        }
    }

    /// <summary>
    /// Same column-9 split slide for the second tile.
    /// </summary>
    void RemoveTileLevel9Phase2(TileInfo _info1)
    {
        Debug.Log("_iiiinfo" + (_info1.m_nCol));
        if (_info1.m_nCol < 9)
        {
            int rowCntDown = 8;
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, rowCntDown); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nCol; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[_info1.m_nRow, rowCntUp].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, rowCntUp - 1].m_nNo);
            }

            int rowlet = _info1.m_nRow;
            int colnumber = rowCntDown;
            m_Algorithm.SetMoveAble(rowlet, colnumber + 1, true);

            Destroy(m_ArrMap[rowlet, colnumber + 1].gameObject);
            m_ArrMap[rowlet, colnumber + 1] = null;
        }
        else
        {
            int rowCntup = 9;
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, rowCntup); ++rowCntup) ;
            for (int rowCntUp = _info1.m_nCol; rowCntUp < rowCntup - 1; ++rowCntUp)
            {
                m_ArrMap[_info1.m_nRow, rowCntUp].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, rowCntUp + 1].m_nNo);
            }

            int rowlet = _info1.m_nRow;
            int colnumber = rowCntup;
            m_Algorithm.SetMoveAble(rowlet, colnumber - 1, true);

            Destroy(m_ArrMap[rowlet, colnumber - 1].gameObject);
            m_ArrMap[rowlet, colnumber - 1] = null;
        }
    }

    /// <summary>
    /// Splits at row 5: the top half slides down as on level 2, the bottom half slides right as on
    /// level 4's rule.
    /// </summary>
    void GameLevel_10(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            same = true;
        }
        if (same)
        {
            // Top half orders by row, smaller first; bottom half orders by column, smaller first,
            // so a rightward shift leaves the other tile alone.
            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nRow < _info2.m_nRow)
                {
                    RemoveTileLevel10Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel10Phase1(_info2, _info1);
                }
            }
            else
            {
                if (_info1.m_nCol < _info2.m_nCol)
                {
                    RemoveTileLevel10Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel10Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel10Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// The top branch shifts the column down; the bottom branch shifts the row right, scanning left
    /// from the previous column.
    /// </summary>
    void RemoveTileLevel10Phase1(TileInfo _info1, TileInfo _info2)
    {
        if (_info1.m_nRow < 5)
        {
            int rowCntUp = _info1.m_nRow - 1;
            Debug.Log("row count :" + (rowCntUp));
            for (; !m_Algorithm.GetMovable(rowCntUp, _info1.m_nCol); --rowCntUp) ;

            for (int rowCntDown = _info1.m_nRow; rowCntDown > rowCntUp + 1; --rowCntDown)
            {
                m_ArrMap[rowCntDown, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntDown - 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntUp;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro + 1, cc, true);

            Destroy(m_ArrMap[ro + 1, cc].gameObject);
            m_ArrMap[ro + 1, cc] = null;


            RemoveTileLevel10Phase2(_info2);
        }

        else
        {
            // Example: tile at row 6, column 5, with columns 3 and 4 filled and column 2 movable;
            // columns 5 and 4 take from 4 and 3, and column 3 is emptied.
            int colCntleft = _info1.m_nCol - 1;
            Debug.Log("colnumberselected1:" + colCntleft);
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, colCntleft); --colCntleft) ;
            for (int colCntRight = _info1.m_nCol; colCntRight > colCntleft + 1; --colCntRight)
            {
                m_ArrMap[_info1.m_nRow, colCntRight].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, colCntRight - 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = colCntleft;
            m_Algorithm.SetMoveAble(ro, cc + 1, true);

            Destroy(m_ArrMap[ro, cc + 1].gameObject);
            m_ArrMap[ro, cc + 1] = null;


            RemoveTileLevel10Phase2(_info2);
        }


    }

    /// <summary>
    /// Same split down/right slide for the second tile.
    /// </summary>
    void RemoveTileLevel10Phase2(TileInfo _info1)
    {
        if (_info1.m_nRow < 5)
        {
            int rowCntUp = _info1.m_nRow - 1;
            Debug.Log("row count :" + (rowCntUp));
            for (; !m_Algorithm.GetMovable(rowCntUp, _info1.m_nCol); --rowCntUp) ;

            for (int rowCntDown = _info1.m_nRow; rowCntDown > rowCntUp + 1; --rowCntDown)
            {
                m_ArrMap[rowCntDown, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntDown - 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntUp;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro + 1, cc, true);

            Destroy(m_ArrMap[ro + 1, cc].gameObject);
            m_ArrMap[ro + 1, cc] = null;
        }

        else
        {
            int colCntleft = _info1.m_nCol - 1;
            Debug.Log("colnumberselected1:" + colCntleft);
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, colCntleft); --colCntleft) ;
            for (int colCntRight = _info1.m_nCol; colCntRight > colCntleft + 1; --colCntRight)
            {
                m_ArrMap[_info1.m_nRow, colCntRight].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, colCntRight - 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = colCntleft;
            m_Algorithm.SetMoveAble(ro, cc + 1, true);

            Destroy(m_ArrMap[ro, cc + 1].gameObject);
            m_ArrMap[ro, cc + 1] = null;
        }
    }
    /// <summary>
    /// Splits at row 5: the top half slides left, the bottom half slides down with the scan bounded
    /// at row 5.
    /// </summary>
    void GameLevel_11(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            same = true;
        }
        if (same)
        {
            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nCol > _info2.m_nCol)
                {
                    RemoveTileLevel11Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel11Phase1(_info2, _info1);
                }
            }
            else
            {
                if (_info1.m_nRow < _info2.m_nRow)
                {
                    RemoveTileLevel11Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel11Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel11Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// The left slide's scan starts at column 1 in 5:5 mode or 5 in the other mode and runs right
    /// with no bound, so a movable cell must exist in that row.
    /// </summary>
    void RemoveTileLevel11Phase1(TileInfo _info1, TileInfo _info2)
    {
        if (_info1.m_nRow < 5)
        {
            // The start column, not the tile's column, is where the scan for an empty cell begins.
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 5; //8:8 mode 
            }

            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt); ++mColcnt) ;
            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = mColcnt;
            m_Algorithm.SetMoveAble(ro, cc - 1, true);

            Destroy(m_ArrMap[ro, cc - 1].gameObject);
            m_ArrMap[ro, cc - 1] = null;

            RemoveTileLevel11Phase2(_info2);
        }

        else
        {
            // Stops at the first movable row or below row 5, so the top of a bottom-half run is at
            // row 5 at most.
            int rowCntDown = _info1.m_nRow - 1;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol) && rowCntDown >= 5; --rowCntDown) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntDown;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro + 1, cc, true);

            Destroy(m_ArrMap[ro + 1, cc].gameObject);
            m_ArrMap[ro + 1, cc] = null;

            RemoveTileLevel11Phase2(_info2);
        }
    }

    /// <summary>
    /// Same split left/down slide for the second tile.
    /// </summary>
    void RemoveTileLevel11Phase2(TileInfo _info1)
    {

        if (_info1.m_nRow < 5)
        {
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 5; //8:8 mode 
            }
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt); ++mColcnt) ; //condition to stop
            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = mColcnt;
            m_Algorithm.SetMoveAble(ro, cc - 1, true);

            Destroy(m_ArrMap[ro, cc - 1].gameObject);
            m_ArrMap[ro, cc - 1] = null;
        }
        else
        {
            Debug.Log(" els");
            int rowCntDown = _info1.m_nRow - 1;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol) && rowCntDown >= 5; --rowCntDown) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntDown;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro + 1, cc, true);

            Destroy(m_ArrMap[ro + 1, cc].gameObject);
            m_ArrMap[ro + 1, cc] = null;
        }
    }
    /// <summary>
    /// Splits at row 5: the top half slides right, the bottom half slides up toward row 5.
    /// </summary>
    void GameLevel_12(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nRow == _info1.m_nRow)
        {
            same = true;
        }
        // Top half orders by column, smaller first; bottom half orders by row, larger first,
        // matching the directions of the shifts.
        if (same)
        {
            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nCol < _info2.m_nCol)
                {
                    RemoveTileLevel12Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel12Phase1(_info2, _info1);
                }
            }

            else
            {
                if (_info1.m_nRow > _info2.m_nRow)
                {
                    RemoveTileLevel12Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel12Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel12Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// The right slide scans left from the previous column; the up slide scans down from row 5.
    /// </summary>
    void RemoveTileLevel12Phase1(TileInfo _info1, TileInfo _info2)
    {
        if (_info1.m_nRow < 5)
        {
            int colCntleft = _info1.m_nCol - 1;
            Debug.Log("colnumberselected1:" + colCntleft);
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, colCntleft); --colCntleft) ;
            for (int colCntRight = _info1.m_nCol; colCntRight > colCntleft + 1; --colCntRight)
            {
                m_ArrMap[_info1.m_nRow, colCntRight].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, colCntRight - 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = colCntleft;
            m_Algorithm.SetMoveAble(ro, cc + 1, true);

            Destroy(m_ArrMap[ro, cc + 1].gameObject);
            m_ArrMap[ro, cc + 1] = null;

            RemoveTileLevel12Phase2(_info2);
        }

        else
        {
            // Example: rows 5 to 7 filled and row 8 movable gives 8; for a tile at row 5, rows 5
            // and 6 take from 6 and 7, and row 7 is emptied.
            int rowCntDown = 5;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); ++rowCntDown) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntDown - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntDown;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro - 1, cc, true);

            Destroy(m_ArrMap[ro - 1, cc].gameObject);
            m_ArrMap[ro - 1, cc] = null;
            RemoveTileLevel12Phase2(_info2);

        }
    }

    /// <summary>
    /// Same split right/up slide for the second tile.
    /// </summary>
    void RemoveTileLevel12Phase2(TileInfo _info1)
    {

        if (_info1.m_nRow < 5)
        {
            int colCntleft = _info1.m_nCol - 1;
            Debug.Log("colnumberselected1:" + colCntleft);
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, colCntleft); --colCntleft) ;
            for (int colCntRight = _info1.m_nCol; colCntRight > colCntleft + 1; --colCntRight)
            {
                m_ArrMap[_info1.m_nRow, colCntRight].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, colCntRight - 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = colCntleft;
            m_Algorithm.SetMoveAble(ro, cc + 1, true);

            Destroy(m_ArrMap[ro, cc + 1].gameObject);
            m_ArrMap[ro, cc + 1] = null;
        }

        else
        {
            int rowCntDown = 5;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); ++rowCntDown) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntDown - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntDown;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro - 1, cc, true);

            Destroy(m_ArrMap[ro - 1, cc].gameObject);
            m_ArrMap[ro - 1, cc] = null;
        }
    }
    /// <summary>
    /// Splits at row 5: the top half slides left, the bottom half slides up toward row 5.
    /// </summary>
    void GameLevel_13(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nRow == _info1.m_nRow)
        {
            same = true;
        }
        // Top half orders by column, larger first; bottom half by row, larger first, so the first
        // shift leaves the other tile untouched.
        if (same)
        {


            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nCol > _info2.m_nCol)
                {
                    RemoveTileLevel13Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel13Phase1(_info2, _info1);
                }
            }
            else
            {
                if (_info1.m_nRow > _info2.m_nRow)
                {
                    RemoveTileLevel13Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel13Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel13Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// The left slide scans right from column 1 (5:5 mode) or 5 (other mode); the up slide scans
    /// down from row 5.
    /// </summary>
    void RemoveTileLevel13Phase1(TileInfo _info1, TileInfo _info2)
    {

        if (_info1.m_nRow < 5)
        {
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 5; //8:8 mode 
            }

            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt); ++mColcnt) ; //condition to stop

            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = mColcnt;
            m_Algorithm.SetMoveAble(ro, cc - 1, true);

            Destroy(m_ArrMap[ro, cc - 1].gameObject);
            m_ArrMap[ro, cc - 1] = null;

            RemoveTileLevel13Phase2(_info2);
        }

        else
        {
            // Same scan as level 12's bottom half: the first movable row at or below 5 ends the
            // run.
            int rowCntDown = 5;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); ++rowCntDown) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntDown - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntDown;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro - 1, cc, true);

            Destroy(m_ArrMap[ro - 1, cc].gameObject);
            m_ArrMap[ro - 1, cc] = null;
            RemoveTileLevel13Phase2(_info2);
        }
    }

    /// <summary>
    /// Same split left/up slide for the second tile.
    /// </summary>
    void RemoveTileLevel13Phase2(TileInfo _info1)
    {
        if (_info1.m_nRow < 5)
        {
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 5; //8:8 mode 
            }

            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt); ++mColcnt) ; //condition to stop

            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int ro = _info1.m_nRow;
            int cc = mColcnt;
            m_Algorithm.SetMoveAble(ro, cc - 1, true);

            Destroy(m_ArrMap[ro, cc - 1].gameObject);
            m_ArrMap[ro, cc - 1] = null;
        }
        else
        {
            int rowCntDown = 5;
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); ++rowCntDown) ;
            for (int rowCntUp = _info1.m_nRow; rowCntUp < rowCntDown - 1; ++rowCntUp)
            {
                Debug.Log("des+row:" + rowCntUp);
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp + 1, _info1.m_nCol].m_nNo);
            }

            int ro = rowCntDown;
            int cc = _info1.m_nCol;
            m_Algorithm.SetMoveAble(ro - 1, cc, true);

            Destroy(m_ArrMap[ro - 1, cc].gameObject);
            m_ArrMap[ro - 1, cc] = null;
        }

    }
    /// <summary>
    /// The same split as level 10: the top half slides down, the bottom half slides right.
    /// </summary>
    void GameLevel_14(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            same = true;
        }
        // Top half orders by row, smaller first; bottom half by column, smaller first.
        if (same)
        {


            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nRow < _info2.m_nRow)
                {
                    RemoveTileLevel14Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel14Phase1(_info2, _info1);
                }
            }

            else
            {
                if (_info1.m_nCol < _info2.m_nCol)
                {
                    RemoveTileLevel14Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel14Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel14Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// The down slide scans up from the row above the tile; the right slide scans left from the
    /// column before it.
    /// </summary>
    void RemoveTileLevel14Phase1(TileInfo _info1, TileInfo _info2)
    {
        if (_info1.m_nRow < 5)
        {
            int rowCntDown = _info1.m_nRow - 1;
            Debug.Log("row count :" + (rowCntDown));
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;
            RemoveTileLevel14Phase2(_info2);
        }

        else
        {
            int colCntleft = _info1.m_nCol - 1;
            Debug.Log("colnumberselected1:" + colCntleft);
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, colCntleft); --colCntleft) ;
            for (int colCntRight = _info1.m_nCol; colCntRight > colCntleft + 1; --colCntRight)
            {
                m_ArrMap[_info1.m_nRow, colCntRight].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, colCntRight - 1].m_nNo);
            }

            int rowlet = _info1.m_nRow;
            int colnumber = colCntleft;
            m_Algorithm.SetMoveAble(rowlet, colnumber + 1, true);

            Destroy(m_ArrMap[rowlet, colnumber + 1].gameObject);
            m_ArrMap[rowlet, colnumber + 1] = null;
            RemoveTileLevel14Phase2(_info2);
        }

    }

    /// <summary>
    /// Same split down/right slide for the second tile.
    /// </summary>
    void RemoveTileLevel14Phase2(TileInfo _info1)
    {

        if (_info1.m_nRow < 5)
        {
            int rowCntDown = _info1.m_nRow - 1;
            Debug.Log("row count :" + (rowCntDown));
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;
        }

        else
        {
            int colCntleft = _info1.m_nCol - 1;
            Debug.Log("colnumberselected1:" + colCntleft);
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, colCntleft); --colCntleft) ;
            for (int colCntRight = _info1.m_nCol; colCntRight > colCntleft + 1; --colCntRight)
            {
                m_ArrMap[_info1.m_nRow, colCntRight].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, colCntRight - 1].m_nNo);
            }
            int rowlet = _info1.m_nRow;
            int colnumber = colCntleft;
            m_Algorithm.SetMoveAble(rowlet, colnumber + 1, true);

            Destroy(m_ArrMap[rowlet, colnumber + 1].gameObject);
            m_ArrMap[rowlet, colnumber + 1] = null;
        }
    }
    /// <summary>
    /// Splits at row 5: the top half slides down, the bottom half slides left.
    /// </summary>
    void GameLevel_15(TileInfo _info1, TileInfo _info2)
    {
        bool same = false;
        if (_info1.m_nCol == _info1.m_nCol)
        {
            same = true;
        }
        // Top half orders by row, smaller first; bottom half by column, larger first, matching the
        // shift directions.
        if (same)
        {


            if (_info1.m_nRow < 5)
            {
                if (_info1.m_nRow < _info2.m_nRow)
                {
                    RemoveTileLevel15Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel15Phase1(_info2, _info1);
                }
            }

            else
            {
                if (_info1.m_nCol > _info2.m_nCol)
                {
                    RemoveTileLevel15Phase1(_info1, _info2);
                }
                else
                {
                    RemoveTileLevel15Phase1(_info2, _info1);
                }
            }
        }
        else
        {
            RemoveTileLevel15Phase1(_info1, _info2);
        }
    }

    /// <summary>
    /// The down slide scans upward with no bound; the left slide scans right from column 1 or 5
    /// with no bound.
    /// </summary>
    void RemoveTileLevel15Phase1(TileInfo _info1, TileInfo _info2)
    {
        if (_info1.m_nRow < 5)
        {
            int rowCntDown = _info1.m_nRow - 1;
            Debug.Log("row count :" + (rowCntDown));
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;

            RemoveTileLevel15Phase2(_info2);
        }

        else
        {
            // Example in 5:5 mode: tile at column 2, columns 1 to 4 filled, column 5 movable gives
            // 5; columns 2 and 3 take from 3 and 4, and column 4 is emptied.
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 5; //8:8 mode 
            }
            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt); ++mColcnt) ; //condition to stop

            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int rowlet = _info1.m_nRow;
            int colnumber = mColcnt;
            m_Algorithm.SetMoveAble(rowlet, colnumber - 1, true);

            Destroy(m_ArrMap[rowlet, colnumber - 1].gameObject);
            m_ArrMap[rowlet, colnumber - 1] = null;
            RemoveTileLevel15Phase2(_info2);
        }

    }

    /// <summary>
    /// Same split down/left slide for the second tile.
    /// </summary>
    void RemoveTileLevel15Phase2(TileInfo _info1)
    {
        if (_info1.m_nRow < 5)
        {
            int rowCntDown = _info1.m_nRow - 1;
            Debug.Log("row count :" + (rowCntDown));
            for (; !m_Algorithm.GetMovable(rowCntDown, _info1.m_nCol); --rowCntDown) ;

            for (int rowCntUp = _info1.m_nRow; rowCntUp > rowCntDown + 1; --rowCntUp)
            {
                m_ArrMap[rowCntUp, _info1.m_nCol].UpdateSpriteTile(m_ArrMap[rowCntUp - 1, _info1.m_nCol].m_nNo);
            }

            int rowlet = rowCntDown;
            int colnumber = _info1.m_nCol;
            m_Algorithm.SetMoveAble(rowlet + 1, colnumber, true);

            Destroy(m_ArrMap[rowlet + 1, colnumber].gameObject);
            m_ArrMap[rowlet + 1, colnumber] = null;
        }

        else
        {
            int mColcnt;
            if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
            {
                mColcnt = 1;
            }
            else
            {
                mColcnt = 5; //8:8 mode 
            }

            for (; !m_Algorithm.GetMovable(_info1.m_nRow, mColcnt); ++mColcnt) ; //condition to stop

            for (int col = _info1.m_nCol; col < mColcnt - 1; ++col)
            {
                m_ArrMap[_info1.m_nRow, col].UpdateSpriteTile(m_ArrMap[_info1.m_nRow, col + 1].m_nNo);
            }

            int rowlet = _info1.m_nRow;
            int colnumber = mColcnt;
            m_Algorithm.SetMoveAble(rowlet, colnumber - 1, true);

            Destroy(m_ArrMap[rowlet, colnumber - 1].gameObject);
            m_ArrMap[rowlet, colnumber - 1] = null;
        }
    }
    /// <summary>
    /// Only level 1, every sixteenth level and, past level 15, the level before it free both cells
    /// outright. On the sliding levels the cells stay blocked until the shift functions free the
    /// cell at the end of each run.
    /// </summary>
    void BurstTile(TileInfo _info1, TileInfo _info2)
    {
        // The condition holds for levels 1, 15 is excluded, then 16, 31, 32, 47 and 48: for these
        // both cells are freed here, while the other levels free a cell only at the end of a
        // shifted run.
        if (GameManager1.levelNumber == 1 || GameManager1.levelNumber % 16 == 0 || GameManager1.levelNumber > 15 && GameManager1.levelNumber % 16 == 15) //default level 1 
        {
            m_Algorithm.SetMoveAble(_info1.m_nRow, _info1.m_nCol, true);
            m_Algorithm.SetMoveAble(_info2.m_nRow, _info2.m_nCol, true);
        }



        // Both tiles are counted out whatever the level, so the win check depends only on the
        // number of pairs cleared.
        DestroyTile(_info1, _info2);
        m_nRemainCount -= 2;
    }

    /// <summary>
    /// Spawns one line effect per path segment, using the prefab set of the current grid mode.
    /// </summary>
    void CreateBurstLine(List<Coord> _nodes)
    {
        int nCnt = _nodes.Count;

        if (PlayerPrefs.GetInt("grid_mode") == 0) //5:5 mode
        {
            for (int a = 0; a < nCnt; ++a)
            {
                Coord coord = _nodes[a];
                // Segments with direction -1 get no line.
                if (coord.dir == -1)
                    continue;

                // An even direction picks the vertical prefab and an odd one the horizontal
                // prefab.
                GameObject burstPrefab = (coord.dir % 2 == 0) ? m_PrefabTileBurstV : m_PrefabTileBurstH;
                GameObject obj = NGUITools.AddChild(m_RootEffect, burstPrefab);
                obj.GetComponent<BurstLine>().Init(coord);
            }
        }
        else
        {
            for (int a = 0; a < nCnt; ++a)
            {
                Coord coord = _nodes[a];
                if (coord.dir == -1)
                    continue;

                GameObject burstPrefab = (coord.dir % 2 == 0) ? m_PrefabTileBurstV_8_8 : m_PrefabTileBurstH_8_8;
                GameObject obj = NGUITools.AddChild(m_RootEffect, burstPrefab);
                obj.GetComponent<BurstLine>().Init(coord);
            }
        }
    }

    /// <summary>
    /// Ignored while a shuffle runs, so the pair cannot be formed against numbers that are still
    /// moving. Both grid modes store the tile and mark it selected.
    /// </summary>
    void SelectedTile(TileInfo _info)
    {
        if (isWaitingSuffer)
            return;
        if (PlayerPrefs.GetInt("grid_mode") == 0) // 5*5 mode
        {
            m_SelectedTile = _info;
            _info.SelectedTile(true);
        }
        else
        {
            m_SelectedTile = _info;
            _info.SelectedTile(true);
        }
    }

    /// <summary>
    /// Unmarks the stored tile, if any, and clears the reference in both grid modes.
    /// </summary>
    void UnSelectedTile()
    {
        if (PlayerPrefs.GetInt("grid_mode") == 0) // 5*5 mode
        {
            if (m_SelectedTile != null)
            {
                m_SelectedTile.SelectedTile(false);
            }
            m_SelectedTile = null;
        }
        else
        {
            if (m_SelectedTile != null)
            {
                m_SelectedTile.SelectedTile(false);
            }
            m_SelectedTile = null;
        }
    }

    /// <summary>
    /// Calls DestroyTile on both TileInfo objects. On the levels where BurstTile frees the cells
    /// the grid references are cleared too; on sliding levels the objects stay in m_ArrMap for the
    /// shift functions to reuse.
    /// </summary>
    void DestroyTile(TileInfo _info, TileInfo _info2)

    {
        int nRow = _info.m_nRow;
        int nCol = _info.m_nCol;
        _info.DestroyTile();
        // The row and column are read before DestroyTile so the right cell is cleared.
        if (GameManager1.levelNumber == 1 || GameManager1.levelNumber % 16 == 0 || GameManager1.levelNumber > 15 && GameManager1.levelNumber % 16 == 15) //default level 1 
            m_ArrMap[nRow, nCol] = null;

        nRow = _info2.m_nRow;
        nCol = _info2.m_nCol;
        _info2.DestroyTile();
        if (GameManager1.levelNumber == 1 || GameManager1.levelNumber % 16 == 0 || GameManager1.levelNumber > 15 && GameManager1.levelNumber % 16 == 15) //default level 1 
            m_ArrMap[nRow, nCol] = null;
    }

    /// <summary>
    /// Started by name, the same way as the shuffle coroutine.
    /// </summary>
    public void SuccessGameOver()
    {
        StartCoroutine("SuccessGameOverDelay");
    }

    IEnumerator SuccessGameOverDelay()
    {
        // Waits about 1.5 seconds by adding each frame's deltaTime until the total reaches the
        // limit.
        float shuffleTime = 1.5f;
        float time = 0f;
        while (true)
        {
            yield return null;

            time += Time.deltaTime;
            if (time >= shuffleTime)
                break;
        }

        // Clears the pair counter, swaps the play panel for the win panel and hands over to
        // GameManager1.
        m_LabelRemovableCount.text = "0";
        GameManager1.instance.youWin_panel.SetActive(true);
        GameManager1.instance.onScreen_panel.SetActive(false);
        GameManager1.instance.GameOverSuccess();


    }

    /// <summary>
    /// A dead board that has run out of shuffles ends the game through the same call as a timeout.
    /// </summary>
    void ShuffleFailGameOver()
    {
        GameManager1.instance.GameOverTimerOut();
    }

    /// <summary>
    /// DestroyAll also wipes the saved layout, so leaving the game does not keep the board for a
    /// later resume.
    /// </summary>
    public void onBtnGameExit()
    {
        DestroyAll();

        m_ScriptGameManager.SetActive(GameManager1.kGUI_TYPE.MAIN);
    }

    /// <summary>
    /// Decides what follows a clear: win when no tiles remain, otherwise count joinable pairs and
    /// either show the count or react to a dead board.
    /// </summary>
    public void CheckRemovableCount()
    {
        // The win check comes first so an empty board never starts a shuffle.
        if (m_nRemainCount == 0)
        {
            SuccessGameOver();
            return;
        }

        int nRemovableCount = 0;
        for (int r = 0; r < GameConstants.kMAX_ROW; ++r)
            for (int c = 0; c < GameConstants.kMAX_COL; ++c)
            {
                TileInfo info_1 = m_ArrMap[r, c];
                if (info_1 == null)
                    continue;

                if (info_1.m_bRemovable == false)
                    continue;

                // The first pass only sets cSub to c and continues; the increment then starts the
                // search at c + 1, so each unordered pair is counted once.
                bool first = true;
                for (int rSub = r; rSub < GameConstants.kMAX_ROW; ++rSub)
                {
                    for (int cSub = 0; cSub < GameConstants.kMAX_COL; ++cSub)
                    {
                        if (first == true)
                        {
                            cSub = c;
                            first = false;
                            continue;
                        }

                        TileInfo info_2 = m_ArrMap[rSub, cSub];
                        if (info_2 == null)
                            continue;
                        if (info_1.m_nNo != info_2.m_nNo)
                            continue;
                        if (info_2.m_bRemovable == false)
                            continue;
                        
                        // Example: three removable tiles with equal numbers, all reachable from
                        // one another, give three pairs.
                        if (m_Algorithm.FindPath(r, c, rSub, cSub) == null)
                            continue;

                        if (info_2 != null)
                            ++nRemovableCount;
                    }
                }
            }
        Debug.Log("shufflecount:" + nRemovableCount);
        // With no pair left, the counter is raised first. Reaching 3 ends the game instead of the
        // automatic shuffle.
        if (nRemovableCount == 0)
        {
            // Game over comes only when the increment lands exactly on 3, that is when the counter
            // was at 2 after earlier shuffles spent it.
            if (++m_nShuffleCount == 3)
            {
                ShuffleFailGameOver();
                return;
            }
            else if (m_nRemainCount != 2 && m_nRemainCount != 0)
            {
                // With exactly two tiles left no automatic shuffle is started and no blood is
                // taken; otherwise one blood is paid before onBtnShuffle spends a shuffle.
                ScoreManager.blood--;
                ScoreManager.instance.bloodText.text = "" + ScoreManager.blood;
                onBtnShuffle();
            }


        }
        else
        {
            // The label is refreshed only when at least one pair exists; a dead board leaves the
            // previous count shown.
            m_LabelRemovableCount.text = nRemovableCount.ToString();
        }
    }

    /// <summary>
    /// Swaps the numbers of one random pair of removable tiles per frame for about two seconds,
    /// then checks the new layout.
    /// </summary>
    IEnumerator StartTileShuffle()
    {
        float shuffleTime = 2.0f;
        float time = 0;
        // Set before the blood check so input is blocked from the first frame; the early exit
        // clears it again.
        isWaitingSuffer = true;


        // A shuffle with no blood left ends the game instead of moving tiles.
        if (ScoreManager.blood <= 0)
        {
            GameManager1.instance.GameOverTimerOut();
            isWaitingSuffer = false;
            yield break;
        }


            // A rejected draw retries in the same frame without yielding, so at least two
            // removable tiles must be on the board or the loop never reaches a yield.
            while (true)
            {
                int rndRow1 = NGUITools.RandomRange(0, GameConstants.kMAX_ROW - 1);
                int rndCol1 = NGUITools.RandomRange(0, GameConstants.kMAX_COL - 1);
                int rndRow2 = NGUITools.RandomRange(0, GameConstants.kMAX_ROW - 1);
                int rndCol2 = NGUITools.RandomRange(0, GameConstants.kMAX_COL - 1);

                // The same cell, an empty cell and an unremovable tile are rejected, as in
                // CreateTile's swap, but here tiles numbered above 99 can move as well.
                if (rndRow1 == rndRow2 && rndCol1 == rndCol2)
                    continue;

                TileInfo tile1 = m_ArrMap[rndRow1, rndCol1];
                TileInfo tile2 = m_ArrMap[rndRow2, rndCol2];
                if (tile1 == null || tile2 == null)
                    continue;
                if (!tile1.m_bRemovable || !tile2.m_bRemovable)
                    continue;

                // Only numbers trade places, so m_ArrMap and the movability grid need no update.
                int typeTmp = tile1.m_nNo;
                m_ArrMap[rndRow1, rndCol1].UpdateSpriteTile(tile2.m_nNo);
                m_ArrMap[rndRow2, rndCol2].UpdateSpriteTile(typeTmp);


                // One swap per frame: the shuffle animates over about two seconds, and the number
                // of swaps depends on the frame rate.
                yield return null;

                time += Time.deltaTime;


                if (time >= shuffleTime)
                    break;
            }
            // The new layout is checked for a joinable pair. With none, this can start another
            // shuffle through onBtnShuffle, which sets the flag again.
            isWaitingSuffer = false;
            CheckRemovableCount();
        

     



    }
}
