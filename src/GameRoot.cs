/*
 * Acts as the singleton scene controller. It holds the prefabs and shared scene objects, builds a
 * level's map from a DataMap region by region, creates or reuses the player and sets up both
 * cameras. During play it checks each frame whether the player has left the camera view and, if
 * so, switches to the fail state. A restart hides the player and clears five camera layers, and
 * SetActiveMapAndPlayer switches them back on. Moving to the next level needs HandleLastLevel to
 * release the old map before NextLevel builds a new one.
 */
using DD;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class GameRoot : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; other scripts reach the scene objects through it, so this Awake has to run
    /// before they use it.
    /// </summary>
    public static GameRoot Instance;

    public GameMap gameMap_prefab;
    public GameRegion gameRegion_prefab;
    public GameFloor gameFloor_prebfa;
    public GameItem gameItem_prebfa;
    public GamePlayer player_prefab;
    public EndCharter endCharter_prefab;
    public GameNumber gameNumber_prefab;
    public GameRunningMan runningMan_prefab;
    public GameProp gameProp_prefab;
    public GameObject gameProp_left_sphere;
    public GameObject gameProp_right_sphere;
    public GamePlane plane_prefab;
    public GameJumpSack jumpsack_prefab;
    public TestCube testCube_prefab;
    public GameCoin coin_prefab;
    public GameObject uiCoinPrefab;
    public GameLine line_Prefab;

    public DALTELIO_Camera gameCam;
	public BgCamera bgCam;
    public GameBg gameBg;

    public GameObject[] femaleArr;
    public GameObject[] maleArr;

    public GamePlayer player;

    public int index;

    public List<Vector3> listFloorCenter;

    public MapStyleType curStyle;

    [SerializeField]
    private GameState curGameState;
    public GameState CurGameState
    {
        get
        {
            return curGameState;
        }
        // Every assignment, even of the current value, makes UIRoot refresh its button panel, so
        // UIRoot must exist before GameMain first sets the state.
        set
        {
            curGameState = value;
            UIRoot.Instance.HandleButtonPanel();
        }
    }

    public bool good_ending;

    /// <summary>
    /// Both palettes are rebuilt in Awake, so any values set in the Inspector are replaced.
    /// </summary>
    public Color[] colorArr;
    public Color[] styleColor;
    
    public DataMap dm;

    /// <summary>
    /// Stays null until the first InitMap; InitMap reuses it when it is set, and NextLevel replaces
    /// it.
    /// </summary>
    public GameMap gameMap;
    public List<GameCoin> gameCoinList;
    /// <summary>
    /// Read by ResetProp; within this class it is only created, never filled.
    /// </summary>
    public List<GameRunningMan> manList;

    void Awake()
    {
        Instance = this;
        SetColorArr();
        gameCoinList = new List<GameCoin>();
        manList = new List<GameRunningMan>();
    }

    /// <summary>
    /// Fills both palettes from 0–255 channel values divided by 255, so 168/255 is about 0.66.
    /// </summary>
    void SetColorArr()
    {
        colorArr = new Color[] {
           new Color(255 / 255f, 168 / 255f, 168 / 255f) ,
              new Color(255 / 255f, 168 / 255f, 246 / 255f)  ,
             new Color(209 / 255f, 168 / 255f, 255 / 255f)   ,
             new Color(170 / 255f, 168 / 255f, 255 / 255f)  ,
             new Color(168 / 255f, 238 / 255f, 255 / 255f)  ,
             new Color(168 / 255f, 255 / 255f, 219 / 255f)  ,
             new Color(168 / 255f, 255 / 255f, 170 / 255f)  ,
             new Color(217 / 255f, 255 / 255f, 168 / 255f)  ,
             new Color(250 / 255f, 255 / 255f, 168 / 255f)  ,
             new Color(43 / 255f, 93 / 255f, 236 / 255f)
        };
        styleColor = new Color[] {
            new Color(255 / 255f, 231 / 255f, 180 / 255f),
            new Color(108 / 255f, 146 / 255f, 114 / 255f),
            new Color(176 / 255f, 156 / 255f, 151 / 255f)
        };
    }

    /// <summary>
    /// Keeps the fail check to one pending delayed call at a time; the callback clears it again.
    /// </summary>
    bool enter_cantseeme;
    private void Update()
    {
        // Fails the run when, during play, the camera can't see the player and the player is
        // either in the drop-fail state or stands in a region whose hvType is NONE. The fail
        // happens half a second later and goes ahead even if the player comes back into view in
        // the meantime.
        if (CurGameState== GameState.GAME)
        {
            if (!player.CameraCanSeeMe(gameCam.cam))
            {
                if (player.curState == PlayerState.state_FailDrop || player.curGameregion.hvType==HV.NONE)
                {
                    if (enter_cantseeme)
                    {
                        return;
                    }
                    enter_cantseeme = true;
                    //我看不到你了
                    DD.DDDelay.DelayCall(0.5f, () =>
                    {
                        // Leaving the GAME state here also stops Update from checking again.
                        CurGameState = GameState.FAIL;

                        DD.DDPool.StopMusic();
                        GamePool.SpawnFail(this);
                        UIRoot.Instance.ShowFailUI();
                        player.curState = PlayerState.state_StopMove;

                        enter_cantseeme = false;
                    });
                    //失败
                }
            }
        }
    }

    /// <summary>
    /// Picks one of five background tracks by level and cycles every five levels: level 1 gives
    /// 0%5=0 and bg0music, and level 7 gives 6%5=1 and bg1music. A level below 1 gives a negative
    /// remainder in C#, falls to default and leaves no music playing, because StopMusic has already
    /// run.
    /// </summary>
    public void PlayBGMusic()
    {
        DD.DDPool.StopMusic();
        switch ((GamePref.sInstance.CurrentLevel - 1) % 5)
        {
            case 0:
                DD.DDPool.PlayMusic("bgmusic/bg0music", true, true);
                break;
            case 1:
                DD.DDPool.PlayMusic("bgmusic/bg1music", true, true);
                break;
            case 2:
                DD.DDPool.PlayMusic("bgmusic/bg2music", true, true);
                break;
            case 3:
                DD.DDPool.PlayMusic("bgmusic/bg3music", true, true);
                break;
            case 4:
                DD.DDPool.PlayMusic("bgmusic/bg4music", true, true);
                break;
            default:
                break;
        }
        DDLog.Log("播放音乐");
    }
    void Start()
    {
        GameMain(); 
    }

   /// <summary>
   /// Starts in the EMPTY state with music and the start UI; the map and player are only built when
   /// Init_Map_Camera_Player is called.
   /// </summary>
   void GameMain()
    {
        CurGameState = GameState.EMPTY;
        PlayBGMusic();
        UIRoot.Instance.ShowStartUI();
    }

    /// <summary>
    /// Order matters here: the background camera needs both gameMap and the player's transform, so
    /// the map and the player are set up first.
    /// </summary>
    public void Init_Map_Camera_Player(PlayerSex sex)
    {
        InitMap(sex);
        InitPlayer(sex);
        InitBgCamera();
        InitCamera();
    }

    /// <summary>
    /// When a map already exists, it is reset and reused rather than rebuilt. Its layout, DataMap
    /// and curStyle stay those of the first build; only the end character's sex changes, and the
    /// five camera layers are switched back on.
    /// </summary>
    private void InitMap(PlayerSex sex)
    {
        if (gameMap)
        {
            gameMap.Reset();
            // Sets bits 10–13 and 15 of the culling mask (1 << 10 is 1024), undoing what
            // EnterRestart clears; the two lists of layers must stay the same.
            gameCam.cam.cullingMask |= 1 << 10;
            gameCam.cam.cullingMask |= 1 << 11;
            gameCam.cam.cullingMask |= 1 << 12;
            gameCam.cam.cullingMask |= 1 << 13;
            gameCam.cam.cullingMask |= 1 << 15;
            gameMap.ChangeEndCharterSex(sex);
            return;
        }

        // The style cycles through three values by level: level 4 gives (4-1)%3 = 0, the same as
        // level 1.
        curStyle = (MapStyleType)((GamePref.sInstance.CurrentLevel - 1) % 3);

        dm = new DataMap();
        dm.Init();

        gameMap = Instantiate(gameMap_prefab);
        gameMap.Init(dm);

        // Each DataRegion gets its own GameRegion under the map. Its data and start position are
        // set before the type-specific builder runs, and a type not matched below leaves the
        // region unbuilt but still stored. The loop writes arr_Child[i], so that array must have a
        // slot for every entry of dm.list.
        for (int i = 0; i < dm.list.Count; i++)
        {
            DataRegion region = dm.list[i];
            GameRegion gameRegion = Instantiate(gameRegion_prefab, gameMap.transform);
            gameRegion.SetDataRegion(region);
          
            gameRegion.SetStartPosition(region.pos, region.number, region.lineNumber);
            if (region.type == DataRegionSizeType.LEVEL_1)
            {
                gameRegion.Level1();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_10层)
            {
                gameRegion.Size1();
            }
            else if (region.type == DataRegionSizeType.SIZE2_Left)
            {
                gameRegion.Size2_Left();
            }
            else if (region.type == DataRegionSizeType.SIZE2_Right)
            {
                gameRegion.Size2_Right();
            }
            else if (region.type == DataRegionSizeType.SIZE3)
            {
                gameRegion.Size3_3();
            }
            else if (region.type == DataRegionSizeType.SIZE4_Left)
            {
                gameRegion.Size4_Left_1();
            }
            else if (region.type == DataRegionSizeType.SIZE4_Right)
            {
                gameRegion.Size4_Right_1();
            }
            else if (region.type == DataRegionSizeType.SIZE5)
            {
                gameRegion.Size5();
            }
            else if (region.type == DataRegionSizeType.SIZE6_Left)
            {
                gameRegion.Size6_Left();
            }
            else if (region.type == DataRegionSizeType.SIZE6_Right)
            {
                gameRegion.Size6_Right();
            }
            else if (region.type == DataRegionSizeType.SIZE7_Left)
            {
                gameRegion.Size7_Left();
            }
            else if (region.type == DataRegionSizeType.SIZE7_Right)
            {
                gameRegion.Size7_Right();
            }
            else if (region.type == DataRegionSizeType.SIZE8)
            {
                gameRegion.Size8();
            }
            else if (region.type == DataRegionSizeType.END)
            {
                gameRegion.End();
            }
            else if (region.type == DataRegionSizeType.BOTTOM)
            {
                gameRegion.Bottom();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_5层)
            {
                gameRegion.Func_V_M_长10_5层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_4层)
            {
                gameRegion.Func_V_M_长10_4层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_3层)
            {
                gameRegion.Func_V_M_长10_3层();
            }
            else if (region.type == DataRegionSizeType.V_L_长5_5层)
            {
                gameRegion.Func_V_L_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.V_R_长5_5层)
            {
                gameRegion.Func_V_R_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.H_L_长5_5层)
            {
                gameRegion.Func_H_L_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.H_R_长5_5层)
            {
                gameRegion.Func_H_R_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.TOP)
            {
                gameRegion.Top();
            }
            else if (region.type == DataRegionSizeType.H_R_长3_3层)
            {
                gameRegion.Func_H_R_长3_3层();
            }
            else if (region.type == DataRegionSizeType.H_L_长3_3层)
            {
                gameRegion.Func_H_L_长3_3层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_6层)
            {
                gameRegion.Func_V_M_长10_6层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_7层)
            {
                gameRegion.Func_V_M_长10_7层();
            }
            else if (region.type == DataRegionSizeType.H_L_1)
            {
                gameRegion.Func_H_L_1();
            }
            else if (region.type == DataRegionSizeType.H_R_1)
            {
                gameRegion.Func_H_R_1();
            }
            else if (region.type == DataRegionSizeType.V_M_长3_6层)
            {
                gameRegion.Func_V_M_长3_6层();
            }
            else if (region.type == DataRegionSizeType.H_L_6层_1)
            {
                gameRegion.Func_H_L_6_层_1();
            }
            else if (region.type == DataRegionSizeType.H_R_2)
            {
                gameRegion.Func_H_R_2();
            }
            gameMap.arr_Child[i] = gameRegion;
        }
        // Runs after the loop, once arr_Child holds every region.
        gameMap.MakeBottom();
        gameMap.MakeTop();
        gameMap.SetEndCharter(sex);
    }

    /// <summary>
    /// Reuses the player across restarts: it is reactivated (EnterRestart hides it), given a random
    /// model of the chosen sex and reset; only the first call instantiates it.
    /// </summary>
    void InitPlayer(PlayerSex sex)
    {
        if (player)
        {
            player.gameObject.SetActive(true);
            player.RandomModel(sex);
            player.Reset_GameRestart();
        }
        else
        {
            player = Instantiate(player_prefab);
            player.Init(sex);
        }
    }

    void InitBgCamera()
    {
        bgCam.Init(gameMap, player.transform);
        bgCam.Shot(true);
    }

    private void InitCamera()
    {
        gameCam.Init();
        gameCam.Reset();
    }

    /// <summary>
    /// Releases the current level's coins, pooled item shapes and map object.
    /// </summary>
    public void HandleLastLevel()
    {
        RecyclingResources();
    }

    //回收资源
    void RecyclingResources()
    {
        // Only active coins are despawned; the list keeps all its entries.
        for (int i = 0; i < gameCoinList.Count; i++)
        {
            if (gameCoinList[i].gameObject.activeSelf)
            {
                GamePool.Despawn(gameCoinList[i].gameObject);
                DDLog.Log("回收硬币");
            }
        }

        // Walks the map's regions, their children and each child's items, and hands every
        // ItemShape found under an item back to GamePool with its scale set to one, so a reused
        // shape starts at unit scale. This runs before DestroyOther destroys the map object.
        for (int i = 0; i < gameMap.arr_Child.Length; i++)
        {
            for (int j = 0; j < gameMap.arr_Child[i].arr_Child.Length; j++)
            {
                for (int k = 0; k < gameMap.arr_Child[i].arr_Child[j].arrItem.Length; k++)
                {
                    GameItem item = gameMap.arr_Child[i].arr_Child[j].arrItem[k];
                    ItemShape[] arrItemShape = item.GetComponentsInChildren<ItemShape>();
                    for (int h = 0; h < arrItemShape.Length; h++)
                    {
                        arrItemShape[h].transform.localScale = Vector3.one;
                        GamePool.Despawn(arrItemShape[h].gameObject);
                    }
                }
            }
        }
        DestroyOther();
    }

    void DestroyOther()
    {
        // Skips the destroy when no map exists yet.
        if (gameMap != null)
        {
            Destroy(gameMap.gameObject);
        }
    }
    /// <summary>
    /// Builds a fresh map for the next level. It expects the previous map to have been released by
    /// HandleLastLevel, since this overwrites gameMap without destroying it.
    /// </summary>
    public void NextLevel()
    {
        // Shows a page ad, then builds the new level the same way InitMap does on its first call;
        // the region builder chain below must be kept in step with the one in InitMap.
        DD.DDAd.sInstance.PageAdShow();
        curStyle = (MapStyleType)((GamePref.sInstance.CurrentLevel - 1) % 3);

        dm = new DataMap();
        dm.Init();

        gameMap = Instantiate(gameMap_prefab);
        gameMap.Init(dm);

        for (int i = 0; i < dm.list.Count; i++)
        {
            DataRegion region = dm.list[i];
            GameRegion gameRegion = Instantiate(gameRegion_prefab, gameMap.transform);
            gameRegion.SetDataRegion(region);
            gameRegion.SetStartPosition(region.pos, region.number, region.lineNumber);
            if (region.type == DataRegionSizeType.LEVEL_1)
            {
                gameRegion.Level1();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_10层)
            {
                gameRegion.Size1();
            }
            else if (region.type == DataRegionSizeType.SIZE2_Left)
            {
                gameRegion.Size2_Left();
            }
            else if (region.type == DataRegionSizeType.SIZE2_Right)
            {
                gameRegion.Size2_Right();
            }
            else if (region.type == DataRegionSizeType.SIZE3)
            {
                gameRegion.Size3_3();
            }
            else if (region.type == DataRegionSizeType.SIZE4_Left)
            {
                gameRegion.Size4_Left_1();
            }
            else if (region.type == DataRegionSizeType.SIZE4_Right)
            {
                gameRegion.Size4_Right_1();
            }
            else if (region.type == DataRegionSizeType.SIZE5)
            {
                gameRegion.Size5();
            }
            else if (region.type == DataRegionSizeType.SIZE6_Left)
            {
                gameRegion.Size6_Left();
            }
            else if (region.type == DataRegionSizeType.SIZE6_Right)
            {
                gameRegion.Size6_Right();
            }
            else if (region.type == DataRegionSizeType.SIZE7_Left)
            {
                gameRegion.Size7_Left();
            }
            else if (region.type == DataRegionSizeType.SIZE7_Right)
            {
                gameRegion.Size7_Right();
            }
            else if (region.type == DataRegionSizeType.SIZE8)
            {
                gameRegion.Size8();
            }
            else if (region.type == DataRegionSizeType.END)
            {
                gameRegion.End();
            }
            else if (region.type == DataRegionSizeType.BOTTOM)
            {
                gameRegion.Bottom();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_5层)
            {
                gameRegion.Func_V_M_长10_5层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_4层)
            {
                gameRegion.Func_V_M_长10_4层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_3层)
            {
                gameRegion.Func_V_M_长10_3层();
            }
            else if (region.type == DataRegionSizeType.V_L_长5_5层)
            {
                gameRegion.Func_V_L_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.V_R_长5_5层)
            {
                gameRegion.Func_V_R_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.H_L_长5_5层)
            {
                gameRegion.Func_H_L_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.H_R_长5_5层)
            {
                gameRegion.Func_H_R_长5_5层_1();
            }
            else if (region.type == DataRegionSizeType.TOP)
            {
                gameRegion.Top();
            }
            else if (region.type == DataRegionSizeType.H_R_长3_3层)
            {
                gameRegion.Func_H_R_长3_3层();
            }
            else if (region.type == DataRegionSizeType.H_L_长3_3层)
            {
                gameRegion.Func_H_L_长3_3层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_6层)
            {
                gameRegion.Func_V_M_长10_6层();
            }
            else if (region.type == DataRegionSizeType.V_M_长10_7层)
            {
                gameRegion.Func_V_M_长10_7层();
            }
            else if (region.type == DataRegionSizeType.H_L_1)
            {
                gameRegion.Func_H_L_1();
            }
            else if (region.type == DataRegionSizeType.H_R_1)
            {
                gameRegion.Func_H_R_1();
            }else if (region.type == DataRegionSizeType.V_M_长3_6层)
            {
                gameRegion.Func_V_M_长3_6层();
            }else if (region.type == DataRegionSizeType.H_L_6层_1)
            {
                gameRegion.Func_H_L_6_层_1();
            }else if (region.type== DataRegionSizeType.H_R_2)
            {
                gameRegion.Func_H_R_2();
            }
            gameMap.arr_Child[i] = gameRegion;
        }
        // After building, it resets the camera, adds bottom and top and randomizes the background
        // clouds or stars. It then resets the player, whose stored sex picks the end character,
        // and finally points the background camera at the new map.
        gameCam.Reset();
        gameMap.MakeBottom();
        gameMap.MakeTop();
        gameBg.Rand_BG_Cloud_Star();

        player.Reset_GameRestart();
        player.ResetColor();
        gameMap.SetEndCharter(player.sex);
        bgCam.Init(gameMap, player.transform);
        bgCam.Shot(true);
    }

    /// <summary>
    /// Gives every running man of type JUMP_SACK in manList its jump sack back, so it has one again
    /// after a restart.
    /// </summary>
    public void ResetProp()
    {
        for (int i = 0; i < manList.Count; i++)
        {
            if (manList[i].type == RunningManType.JUMP_SACK)
            {
                manList[i].haveJumpSack = true;
            }
        }
    }

    /// <summary>
    /// Prepares a restart: the player goes back to normal speed, is hidden and recolored, the five
    /// map layers are cleared from the culling mask (x &amp;= ~(1 &lt;&lt; 10) clears only bit 10)
    /// and jump sacks are restored. SetActiveMapAndPlayer reverses the hiding and the layers.
    /// </summary>
    public void EnterRestart()
    {
        player.SetNormalSpeed();
        player.gameObject.SetActive(false);
        player.ResetColor();
        gameCam.cam.cullingMask &= ~(1 << 10);
        gameCam.cam.cullingMask &= ~(1 << 11);
        gameCam.cam.cullingMask &= ~(1 << 12);
        gameCam.cam.cullingMask &= ~(1 << 13);
        gameCam.cam.cullingMask &= ~(1 << 15);
        ResetProp();
    }

    /// <summary>
    /// Resets the map, turns the five layers back on, shows and resets the player and resets the
    /// camera.
    /// </summary>
    public void SetActiveMapAndPlayer()
    {
        gameMap.Reset();
       
        gameCam.cam.cullingMask |= 1 << 10;
        gameCam.cam.cullingMask |= 1 << 11;
        gameCam.cam.cullingMask |= 1 << 12;
        gameCam.cam.cullingMask |= 1 << 13;
        gameCam.cam.cullingMask |= 1 << 15;
        player.gameObject.SetActive(true);
        player.Reset_GameRestart();
        gameCam.Reset();
    }

    /// <summary>
    /// DoingSomething takes the game out of GAME, so Update's off-screen fail check is paused while
    /// the map resets and the player is saved.
    /// </summary>
    public void SavePlayer()
    {
        CurGameState = GameState.DoingSomething;
        gameMap.Reset();
        player.SaveMeAndCameraFollowMe();
    }
}
