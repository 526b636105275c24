/*
 * Drives one player on a column of floors stacked 2 units apart: Update only queues taps in
 * jumpCount, and FixedUpdate spends them on jumps while moving the player along forward at
 * per-state speeds. When a rise peaks or RunDrop is called, the code predicts the landing on each
 * lower floor, mirroring off any layer-12 wall the path crosses, and calls HandleDrop if no floor
 * has ground; HandleDrop either runs the jump-sack rescue or fails the game. RayUpdateData turns
 * ground contact into floor, score and region history, which CountSavePoint uses for respawns.
 * Init must run first, because it assigns ator and creates gameRegionList.
 */
using DD;
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ps is never assigned in this class, so it has to be set before CurDir or curState is first
/// written.
/// </summary>
public class GamePlayer : MonoBehaviour
{
    /// <summary>
    /// Instantiated as a child of this transform from the male or female prefab arrays; Init keeps
    /// an existing one, while RandomModel replaces it.
    /// </summary>
    public GameObject model;
    /// <summary>
    /// Set by Init from the first Animator on this object or its children, or by RandomModel from
    /// the new model.
    /// </summary>
    private Animator ator;
    /// <summary>
    /// Trail particles: HandleRaySwitch shows them only in running, jumping, dropping and reach-end
    /// states, and the CurDir setter flips their local x velocity.
    /// </summary>
    public ParticleSystem ps;

    /// <summary>
    /// Index of the floor underfoot, taken from GameFloor.index on contact or derived from height
    /// on respawn; the run-drop prediction treats floor n as lying at height 2n.
    /// </summary>
    public int curFloor;
    /// <summary>
    /// UpdateCurFloor compares this by object, so its events fire only when a different floor
    /// object is touched.
    /// </summary>
    public GameFloor curGameFloor;
    /// <summary>
    /// Only grows during a run; Init and Reset_GameRestart set it back to 0.
    /// </summary>
    public int highestFloor;
    /// <summary>
    /// Copied from curGameregion.number whenever UpdateGameregion accepts a region; restart sets it
    /// to 0.
    /// </summary>
    public int curRegionNumber;

    private Vector3 lastPos;
    private Vector3 curPos;
    public PlayerSex sex = PlayerSex.MALE;
    public float jumptime;
    /// <summary>
    /// Unit x vector the player moves along; set only by the CurDir setter, and FixedUpdate
    /// multiplies every speed by it.
    /// </summary>
    public Vector3 forward;
    [SerializeField]
    private PlayerDir curDir;
    [SerializeField]
    private PlayerState _curState;

    /// <summary>
    /// ChangeColor(GameRunningMan) sets it to curFloor + 3 and RecoverColor acts when curFloor
    /// equals it; -1 is the idle value that Reset_GameRestart restores.
    /// </summary>
    private int recoverFloor = -1;

    /// <summary>
    /// Any value other than TOTHELEFT takes the right-facing branch: left turns to -90° about y
    /// with forward = left, right turns to +90° with forward = right.
    /// </summary>
    public PlayerDir CurDir
    {
        get
        {
            return curDir;
        }
        set
        {
            curDir = value;
            if (curDir == PlayerDir.TOTHELEFT)
            {
                transform.rotation = Quaternion.Euler(Vector3.up * -90);
                forward = Vector3.left;

                // VelocityOverLifetimeModule is a struct handle; setting its properties writes
                // straight through to ps, so nothing has to be assigned back.
                ParticleSystem.VelocityOverLifetimeModule module = ps.velocityOverLifetime;
                module.enabled = true;
                module.space = ParticleSystemSimulationSpace.Local;
                // Local-space x velocity is +2 here and -2 in the right-facing branch, so the
                // trail's drift flips sign with the facing.
                module.xMultiplier = 2f;
            }
            else
            {
                transform.rotation = Quaternion.Euler(Vector3.up * 90);
                forward = Vector3.right;

                ParticleSystem.VelocityOverLifetimeModule module = ps.velocityOverLifetime;
                module.enabled = true;
                module.space = ParticleSystemSimulationSpace.Local;
                module.xMultiplier = -2f;
            }
        }
    }
    /// <summary>
    /// Every state change goes through HandleRaySwitch, so animator speed, raySwitch and the
    /// particle trail always match the state. ator must be assigned before the first assignment
    /// here.
    /// </summary>
    public PlayerState curState
    {
        get
        {
            return _curState;
        }
        set
        {
            _curState = value;

            HandleRaySwitch(_curState);
        }
    }
    /// <summary>
    /// Speeds in units per second used by FixedUpdate; Awake and SetNormalSpeed set 10, 3.5, 5.5
    /// and 6, and SetSlowSpeed drops all but the rise speed to 0.5.
    /// </summary>
    public float playerRiseSpeed;
    public float playerRunSpeed;
    public float playerJumpForwardSpeed;
    public float playerDropSpeed;
    /// <summary>
    /// raySwitch is false for PlaneFly, JumpSack, MeetBoss, FailDrop and StopMove and true for the
    /// other listed states; only Run plays at 1.2x. A state missing from the switch keeps the
    /// previous raySwitch and animator speed, but still hides the particles, because the check
    /// below lists exactly six states.
    /// </summary>
    private void HandleRaySwitch(PlayerState state)
    {
        switch (state)
        {
            case PlayerState.state_Jump:
                raySwitch = true;
                ator.speed = 1f;
                break;
            case PlayerState.state_Run:
                raySwitch = true;
                // Running is the only state that plays its animation faster than normal.
                ator.speed = 1.2f;
                break;
            case PlayerState.state_Run_Drop:
                raySwitch = true;
                ator.speed = 1f;
                break;
            case PlayerState.state_Jump_Rise:
                raySwitch = true;
                ator.speed = 1f;
                break;
            case PlayerState.state_Jump_Drop:
                raySwitch = true;
                ator.speed = 1f;
                break;
            case PlayerState.state_PlaneFly:
                raySwitch = false;
                ator.speed = 1f;
                break;
            case PlayerState.state_JumpSack:
                raySwitch = false;
                ator.speed = 1f;
                break;
            case PlayerState.state_ReachEnd:
                raySwitch = true;
                ator.speed = 1;
                break;
            case PlayerState.state_MeetBoss:
                raySwitch = false;
                ator.speed = 1;
                break;
            case PlayerState.state_FailDrop:
                raySwitch = false;
                ator.speed = 1;
                break;
            case PlayerState.state_StopMove:
                raySwitch = false;
                ator.speed = 1;
                break;
            default:
                break;
        }
        if (state == PlayerState.state_Jump ||
            state == PlayerState.state_Jump_Drop ||
            state == PlayerState.state_Jump_Rise ||
            state == PlayerState.state_Run ||
            state == PlayerState.state_Run_Drop ||
            state == PlayerState.state_ReachEnd)
        {
            ps.gameObject.SetActive(true);
        }
        else
        {
            ps.gameObject.SetActive(false);
        }
    }

    #region 获取基础属性
    /// <summary>
    /// Written by Awake and by HandleRaySwitch on every state change.
    /// </summary>
    public bool raySwitch;
    public bool canControl;
    /// <summary>
    /// Built once in Awake from rayHigh, rayVlenfth and a downward direction; changing those fields
    /// later does not rebuild it.
    /// </summary>
    public MyRay rayGround;
    [HideInInspector]
    public float rayHigh;
    [HideInInspector]
    public float rayVlenfth;
    [HideInInspector]
    public float rayHlenfth;

    [HideInInspector]
    public float rayRunDropPosX;
    [HideInInspector]
    public float rayJumpDropPosX;

    /// <summary>
    /// Jump raises the target by the full 2.5; ContinuousJump uses only jumpHigh - 2 = 0.5 above
    /// the floor found overhead.
    /// </summary>
    private float jumpHigh;    //跳跃高度
    public bool canContinuousJump;//可以二连跳
    public bool useGravity;
    /// <summary>
    /// Height where Jump_Rise ends; FixedUpdate clamps the player to it and then starts either a
    /// drop or an air jump.
    /// </summary>
    public float targetH;

    /// <summary>
    /// Sets the tuning defaults when the component is created; SetNormalSpeed restores the same
    /// four speeds after a slowed fail fall.
    /// </summary>
    private void Awake()
    {
        jumpCount = 0;

        jumpHigh = 2.5f;
        playerRiseSpeed = 10f;
        playerDropSpeed = 6f;
        playerRunSpeed = 3.5f;
        playerJumpForwardSpeed = 5.5f;
        raySwitch = true;

        rayHigh = 0.3f;
        rayVlenfth = 0.4f;
        rayHlenfth = 0.5f;
        rayRunDropPosX = 0.2f;
        rayJumpDropPosX = 0.2f;

        rayGround = new MyRay(Vector3.up * rayHigh, Vector3.down, rayVlenfth);
    }
    #endregion

    /// <summary>
    /// Moves the player once per physics step. At Unity's default 0.02 s step, running adds 3.5 ×
    /// 0.02 = 0.07 on x, and rising adds 0.11 on x and 0.2 on y, so a 2.5 rise from Jump takes
    /// about 13 steps. PlaneFly, MeetBoss and StopMove have no branch and do not move here.
    /// </summary>
    void FixedUpdate()
    {
        if (curState == PlayerState.state_Run)
        {
            // At most one queued tap is spent per step; Jump switches to Jump_Rise, but this step
            // still moves at run speed.
            if (jumpCount > 0)
            {
                Jump();
                jumpCount--;
            }
            transform.position += forward * playerRunSpeed * Time.fixedDeltaTime;
        }
        else if (curState == PlayerState.state_Jump_Rise)
        {
            transform.position += forward * playerJumpForwardSpeed * Time.fixedDeltaTime;
            transform.position += Vector3.up * playerRiseSpeed * Time.fixedDeltaTime;
            // The clamp keeps the apex exact, because the last rise step can overshoot targetH by
            // up to one step's rise.
            if (transform.position.y >= targetH)
            {
                Vector3 temp = transform.position;
                transform.position = new Vector3(temp.x, targetH, temp.z);
                // A tap saved during the rise is spent at the apex. If ContinuousJump finds no
                // floors, the state stays Jump_Rise, so the next step rises past targetH again,
                // clamps, and goes to JumpDrop.
                if (jumpCount > 0)
                {
                    //空中再次跳
                    ContinuousJump();
                    jumpCount--;
                }
                else
                {
                    // Starts Jump_Drop and runs the landing prediction once, at the apex.
                    JumpDrop(targetH);
                }
            }
        }
        else if (curState == PlayerState.state_Jump_Drop)
        {
            transform.position += forward * playerJumpForwardSpeed * Time.fixedDeltaTime;
            transform.position += Vector3.down * playerDropSpeed * Time.fixedDeltaTime;
            // While falling, a pending tap tries an air jump. ContinuousJump only fires when floors
            // are found both below and above, so the tap may be consumed without effect.
            if (jumpCount > 0)
            {
                //空中再次跳
                ContinuousJump();
                jumpCount--;
            }
        }
        else if (curState == PlayerState.state_Run_Drop)
        {
            // Walking off an edge keeps run speed forward plus the normal drop speed, the same two
            // speeds that RunDrop's prediction uses.
            transform.position += forward * playerRunSpeed * Time.fixedDeltaTime;
            transform.position += Vector3.down * playerDropSpeed * Time.fixedDeltaTime;
        }
        else if (curState == PlayerState.state_ReachEnd)
        {
            // Reaching the end keeps running on the same level, with no fall.
            transform.position += forward * playerRunSpeed * Time.fixedDeltaTime;
        }
        else if (curState == PlayerState.state_FailDrop)
        {
            // The fail fall uses the jump forward speed; after HandleDrop's delayed SetSlowSpeed,
            // both speeds here drop to 0.5.
            transform.position += forward * playerJumpForwardSpeed * Time.fixedDeltaTime;
            transform.position += Vector3.down * playerDropSpeed * Time.fixedDeltaTime;
        }
        else if (curState == PlayerState.state_JumpSack)
        {
            // During the jump-sack rescue the player keeps drifting forward and down until
            // UseJumpSack teleports it.
            transform.position += forward * playerRunSpeed * Time.fixedDeltaTime;
            transform.position += Vector3.down * playerDropSpeed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Swaps the model only when one already exists; with no model the later calls need one set
    /// elsewhere. On a swap matList is cleared and gathered again without the old model.
    /// </summary>
    public void RandomModel(PlayerSex sex)
    {
        if (model)
        {
            // The old model is only destroyed at the end of the frame, so it is hidden from the
            // material lookups below, which gather matList anew.
            Destroy(model.gameObject);
            model.SetActive(false);
            matList.Clear();
            if (sex == PlayerSex.FEMALE)
            {
                // Random.Range with int bounds excludes the upper bound, so any prefab in the
                // array can be picked; the array must not be empty.
                GameObject[] girls = GameRoot.Instance.femaleArr;
                model = Instantiate(girls[UnityEngine.Random.Range(0, girls.Length)], transform);
                this.sex = PlayerSex.FEMALE;
            }
            else
            {
                GameObject[] boys = GameRoot.Instance.maleArr;

                model = Instantiate(boys[UnityEngine.Random.Range(0, boys.Length)], transform);
                this.sex = PlayerSex.MALE;
            }

        }
        // Skinned materials are gathered before mesh materials; both searches cover every active
        // renderer below this transform, not only the model.
        GetSkinMaterials();
        GetMeshMaterials();
        // ator has to point at the new model before Run plays its clip on it.
        ator = model.GetComponent<Animator>();
        SetColor();
        Run();
        // Spawn point is 0.1 above the origin, the same foot offset that CountSavePoint uses.
        transform.position = Vector3.up * 0.1f;

        // Random.value lies in [0, 1], so each facing has an even chance.
        if (UnityEngine.Random.value < 0.5f)
        {
            CurDir = PlayerDir.TOTHELEFT;
        }
        else
        {
            CurDir = PlayerDir.TOTHERIGHT;
        }
        lastPos = transform.position;
    }

    //初始化
    public void Init(PlayerSex sex)
    {
        //人物的基础设置

        if (model == null)
        {
            if (sex == PlayerSex.FEMALE)
            {
                GameObject[] girls = GameRoot.Instance.femaleArr;
                model = Instantiate(girls[UnityEngine.Random.Range(0, girls.Length)], transform);
                this.sex = PlayerSex.FEMALE;
            }
            else
            {
                GameObject[] boys = GameRoot.Instance.maleArr;

                model = Instantiate(boys[UnityEngine.Random.Range(0, boys.Length)], transform);
                this.sex = PlayerSex.MALE;
            }
        }
        //初始化当前层数
        curFloor = 0;
        // Starts on the first floor of the first region; unlike Reset_GameRestart, this leaves
        // curGameregion and curRegionNumber unset.
        curGameFloor = GameRoot.Instance.gameMap.arr_Child[0].arr_Child[0];
        highestFloor = 0;

        //初始化模型骨骼
        GetSkinMaterials();
        GetMeshMaterials();

        // Takes the first Animator found on this object or its children.
        ator = GetComponentInChildren<Animator>();

        transform.position = Vector3.up * 0.1f;

        if (UnityEngine.Random.value < 0.5f)
        {
            CurDir = PlayerDir.TOTHELEFT;
        }
        else
        {
            CurDir = PlayerDir.TOTHERIGHT;
        }

        lastPos = transform.position;

        // Run needs ator, so it follows the lookup above; SetColor needs matList, which is filled
        // just before.
        Run();
        SetColor();

        // Each Init makes a fresh list; Reset_GameRestart only clears it, so Init has to run
        // first.
        gameRegionList = new List<GameRegion>();
    }

    //刷新属性
    public void Reset_GameRestart()
    {
        // Puts the player back on floor 0 of region 0 with a new random facing; the model, sex and
        // startColor are kept.
        curFloor = 0;
        curGameFloor = GameRoot.Instance.gameMap.arr_Child[0].arr_Child[0];
        curRegionNumber = 0;
        curGameregion = GameRoot.Instance.gameMap.arr_Child[0];
        highestFloor = 0;

        transform.position = Vector3.up * 0.1f;

        if (UnityEngine.Random.value < 0.5f)
        {
            CurDir = PlayerDir.TOTHELEFT;
        }
        else
        {
            CurDir = PlayerDir.TOTHERIGHT;
        }

        Run();

        // Only the field changes here; ResetColor is the method that writes startColor into the
        // materials.
        curColor = startColor;

        // Cancels any pending colour recovery.
        recoverFloor = -1;
        gameRegionList.Clear();
        canUseJumpSack = false;
        // Drops taps queued before the restart, so the new run does not open with a jump.
        jumpCount = 0;
    }

    /// <summary>
    /// Collects per-instance materials from MeshRenderers so colour tweens affect only this
    /// character. Entries are appended; RandomModel clears the list before a swap gathers it again.
    /// </summary>
    private void GetMeshMaterials()
    {
        MeshRenderer[] parentRendererArr = GetComponentsInChildren<MeshRenderer>();

        for (int i = 0; i < parentRendererArr.Length; i++)
        {
            for (int j = 0; j < parentRendererArr[i].materials.Length; j++)
            {
                matList.Add(parentRendererArr[i].materials[j]);
            }
        }
    }

    /// <summary>
    /// Same gathering for skinned renderers; callers run it before GetMeshMaterials, so skinned
    /// materials come first in matList.
    /// </summary>
    private void GetSkinMaterials()
    {
        SkinnedMeshRenderer[] parentRendererArr = GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < parentRendererArr.Length; i++)
        {
            for (int j = 0; j < parentRendererArr[i].materials.Length; j++)
            {
                matList.Add(parentRendererArr[i].materials[j]);
            }
        }

    }

    /// <summary>
    /// Shared by the colour methods; tween i in list_tws_changeColor belongs to matList[i], because
    /// both lists are filled in the same loop order.
    /// </summary>
    public List<Material> matList;
    /// <summary>
    /// Target of the latest colour change, set at once even though the materials only reach it when
    /// the tween ends.
    /// </summary>
    public Color curColor;
    /// <summary>
    /// Colour picked by SetColor at spawn; RecoverColor and ResetColor return to it.
    /// </summary>
    public Color startColor;

    /// <summary>
    /// Picks from the first ten entries of colorArr (Range(0, 10) yields 0 to 9) and applies the
    /// colour instantly, with no tween.
    /// </summary>
    public void SetColor()
    {
        startColor = GameRoot.Instance.colorArr[UnityEngine.Random.Range(0, 10)];
        curColor = startColor;
        for (int i = 0; i < matList.Count; i++)
        {
            matList[i].color = curColor;
        }
    }

    /// <summary>
    /// Writes startColor instantly; running colour tweens are not killed, so one still in progress
    /// keeps writing its own colour over this.
    /// </summary>
    public void ResetColor()
    {
        for (int i = 0; i < matList.Count; i++)
        {
            matList[i].color = startColor;
        }
    }

    /// <summary>
    /// Null until the first ChangeColor; RecoverColor reads it only when curFloor matches
    /// recoverFloor, which leaves -1 only through ChangeColor(GameRunningMan), and that call
    /// creates the list.
    /// </summary>
    List<Tweener> list_tws_changeColor;
    /// <summary>
    /// Takes a passer-by's colour over 1 s. The changingColor lock ignores further touches for 1 s. The
    /// colour reverts when the player reaches three floors above the current one.
    /// </summary>
    public void ChangeColor(GameRunningMan man)
    {
        if (changingColor)
        {
            return;
        }
        Color color = man.curColor;

        changingColor = true;

        // Spawns the change effect and a GameLine set to link this player with man.
        GamePool.SpawnChangeColor(this);
        GameLine line = GamePool.SpawnGameLine(this);
        line.SetTargetAB(this, man);

        // Old tweens are killed first, so two tweens never write the same material at once.
        if (list_tws_changeColor == null)
        {
            list_tws_changeColor = new List<Tweener>();
        }
        else
        {
            //杀死变色动画
            for (int i = 0; i < list_tws_changeColor.Count; i++)
            {
                list_tws_changeColor[i].Kill();
            }
            list_tws_changeColor.Clear();
        }
        for (int i = 0; i < matList.Count; i++)
        {
            // DOColor tweens each material's colour to the target over 1 s at constant speed.
            list_tws_changeColor.Add(matList[i].DOColor(color, 1f).SetEase(Ease.Linear));
        }

        //刷新颜色恢复时机
        recoverFloor = curFloor + 3;

        // curColor takes the new colour at once. Example for the recovery set above: taking a
        // colour on floor 5 schedules the fade back for the first UpdateCurFloor call on floor 8,
        // and taking another colour before then moves it to that new floor + 3.
        curColor = color;
        // changingColor clears only in this delayed callback; until then, both overloads return at
        // once.
        DDDelay.DelayCall(1, () =>
        {
            changingColor = false;
        });
    }

    /// <summary>
    /// Same tween as the other overload, but with no line effect and no recovery floor, so a
    /// recovery already scheduled stays in place; without one, this colour lasts until ResetColor
    /// or another change.
    /// </summary>
    public void ChangeColor(Color color)
    {
        if (changingColor)
        {
            return;
        }
        changingColor = true;

        GamePool.SpawnChangeColor(this);

        if (list_tws_changeColor == null)
        {
            list_tws_changeColor = new List<Tweener>();
        }
        else
        {
            //杀死变色动画
            for (int i = 0; i < list_tws_changeColor.Count; i++)
            {
                list_tws_changeColor[i].Kill();
            }
            list_tws_changeColor.Clear();
        }
        for (int i = 0; i < matList.Count; i++)
        {
            list_tws_changeColor.Add(matList[i].DOColor(color, 1f).SetEase(Ease.Linear));
        }

        curColor = color;
        DDDelay.DelayCall(1, () =>
        {
            changingColor = false;
        });
    }

    /// <summary>
    /// Lock shared by both ChangeColor overloads.
    /// </summary>
    private bool changingColor;
    private Vector3 StarPos;
    /// <summary>
    /// Queued taps: Update adds one per click in Run or jump states, FixedUpdate spends one per
    /// step, and Reset_GameRestart clears the count.
    /// </summary>
    public int jumpCount;
    /// <summary>
    /// Mirror axis for wall reflections: CheckLeftRightBlock stores the wall's x on a hit, and each
    /// prediction step then shifts it by rayHlenfth.
    /// </summary>
    private float axisX;
    /// <summary>
    /// Position of the last wall hit by CheckLeftRightBlock; the predictions treat the wall as
    /// spanning from 0.9 below to 1.1 above it.
    /// </summary>
    private Vector3 v3_挡板pos;
    /// <summary>
    /// When true, HandleDrop rescues the player with the jump sack instead of failing the game;
    /// UseJumpSack and Reset_GameRestart clear it.
    /// </summary>
    public bool canUseJumpSack;
    /// <summary>
    /// Created on first use and reused afterwards; UseJumpSack parents it to the player and hides
    /// it when the rescue ends.
    /// </summary>
    public GameJumpSack jumpsack;

    /// <summary>
    /// Only a different floor object updates curFloor, sends cup_最高分数变更 with its index and, if
    /// someone stands there, plays a voice matching that person's sex. highestFloor is checked on
    /// every call. Example: with highestFloor 3, landing on floor 4 sends both events, and dropping
    /// back to floor 2 sends only the first.
    /// </summary>
    public void UpdateCurFloor(GameFloor floor)
    {
        if (curGameFloor != floor)
        {
            curGameFloor = floor;
            curFloor = curGameFloor.index;

            DDEvent.SendEvent(GameEventType.cup_最高分数变更, curFloor);

            if (floor.existGameMan)
            {
                if (floor.human.sexType == PlayerSex.FEMALE)
                {
                    GamePool.Spawn路人女声(this);

                }
                else
                {
                    GamePool.Spawn路人男声(this);
                }
            }

        }
        if (curFloor > highestFloor)
        {
            highestFloor = curFloor;

            DDEvent.SendEvent(GameEventType.floor_当前分数变更, highestFloor);
        }

        // Runs on every call, even when the floor is unchanged, because the check inside is only
        // an equality test.
        RecoverColor();
    }

    /// <summary>
    /// When the scheduled floor is reached, this kills any colour tween and fades every material
    /// back to startColor over 3 s.
    /// </summary>
    public void RecoverColor()
    {
        if (recoverFloor == curFloor)
        {
            for (int j = 0; j < list_tws_changeColor.Count; j++)
            {
                list_tws_changeColor[j].Kill();
            }
            list_tws_changeColor.Clear();
            curColor = startColor;
            for (int j = 0; j < matList.Count; j++)
            {
                list_tws_changeColor.Add(matList[j].DOColor(curColor, 3).SetEase(Ease.Linear));
            }
        }
    }

    /// <summary>
    /// Only queues taps and never moves the player. Clicks are ignored outside GameState.GAME,
    /// while a UI object is selected, or while any of the three ad kinds is showing.
    /// </summary>
    void Update()
    {
        if (GameRoot.Instance.CurGameState == GameState.GAME)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
                {
                    return;
                }
                if (DDAd.sInstance.PageAdIsShowing() || DDAd.sInstance.RewardAdIsShowing() || DDAd.sInstance.SelfAdIsShowing())
                {
                    return;
                }
                // Taps in any other state, Run_Drop included, are discarded rather than queued.
                if (curState == PlayerState.state_Run)
                {
                    jumpCount++;
                }
                else if (curState == PlayerState.state_Jump_Drop || curState == PlayerState.state_Jump_Rise || curState == PlayerState.state_Jump)
                {
                    jumpCount++;
                }
            }
        }

    }
    /// <summary>
    /// 三连跳
    /// </summary>
    public void ContinuousJump()
    {
        if (curState == PlayerState.state_FailDrop || curState == PlayerState.state_JumpSack || curState == PlayerState.state_StopMove)
        {
            return;
        }

        Ray ray = new Ray(transform.position, Vector3.down);
        RaycastHit hitinfo;
        // Layer mask 1 << 10 selects layer 10 only; the player must be within 1 unit above such a
        // collider.
        bool result = Physics.Raycast(ray, out hitinfo, 1, 1 << 10);
        if (result)
        {
            Ray ray2 = new Ray(transform.position, Vector3.up);
            RaycastHit hitinfo2;
            // A second layer-10 collider must lie within 2 units overhead; without it, the tap is
            // spent and no jump happens.
            bool result2 = Physics.Raycast(ray2, out hitinfo2, 2, 1 << 10);

            if (result2)
            {
                // The target is the overhead object's transform y plus jumpHigh - 2 = 0.5, not the
                // hit point. Example: an overhead floor at y = 6 gives targetH = 6.5.
                targetH = hitinfo2.transform.position.y + (jumpHigh - 2);

                GamePool.SpawnJumpSound(this);
                // Restarts Jump1 from its first frame, even if it is already playing.
                ator.Play("Jump1", 0, 0);
                curState = PlayerState.state_Jump_Rise;
            }
        }
    }
    /// <summary>
    /// 检测 跳
    /// </summary>
    public void nJump()
    {
        // Same checks as ContinuousJump, with a DDLog code for each outcome: 3 for a blocked
        // state, 1 for no ground below, 2 for nothing overhead, 4 when the jump starts, with
        // targetH.
        if (curState == PlayerState.state_FailDrop || curState == PlayerState.state_JumpSack || curState == PlayerState.state_StopMove)
        {
            DDLog.Log(3);
            return;
        }

        Ray ray = new Ray(transform.position, Vector3.down);
        RaycastHit hitinfo;
        bool result = Physics.Raycast(ray, out hitinfo, 1, 1 << 10);
        if (result)
        {
            Ray ray2 = new Ray(transform.position, Vector3.up);
            RaycastHit hitinfo2;
            bool result2 = Physics.Raycast(ray2, out hitinfo2, 2, 1 << 10);

            if (result2)
            {
                targetH = hitinfo2.transform.position.y + (jumpHigh - 2);

                GamePool.SpawnJumpSound(this);
                ator.Play("Jump1", 0, 0);
                curState = PlayerState.state_Jump_Rise;
                DDLog.Log(4, targetH);
            }
            else
            {
                DDLog.Log(2);
            }
        }
        else
        {
            DDLog.Log(1);
        }
    }


    /// <summary>
    /// Ground jump from a run, with no raycasts: the apex is simply 2.5 above the current height.
    /// Example: running at y = 4.1 gives targetH = 6.6.
    /// </summary>
    private void Jump()
    {
        targetH = transform.position.y + jumpHigh;

        GamePool.SpawnJumpSound(this);
        ator.Play("Jump1", 0, 0);
        curState = PlayerState.state_Jump_Rise;
    }

    /// <summary>
    /// 跑下落
    /// </summary>
    public void RunDrop()
    {
        // The state must be set first, because RunDrop_CheckFailPre does nothing unless the state
        // is Run_Drop.
        curState = PlayerState.state_Run_Drop;

        RunDrop_CheckFailPre();
    }

    /// <summary>
    /// 跳下落
    /// </summary>
    public void JumpDrop(float y)
    {

        // Set before the prediction, which runs only in Jump_Drop.
        curState = PlayerState.state_Jump_Drop;

        Vector3 temp = transform.position;
        // The prediction reads transform.position, so the height is snapped to y before it runs.
        transform.position = new Vector3(temp.x, y, temp.z);

        JumpDrop_CheckFailPre();
    }

    /// <summary>
    /// 跑
    /// </summary>
    public void Run()
    {
        // Setting the state first makes HandleRaySwitch raise the animator speed to 1.2 before the
        // run clip plays.
        curState = PlayerState.state_Run;
        ator.Play("Run", 0);
    }

    /// <summary>
    /// 结尾动画
    /// </summary>
    public void EndMotion()
    {
        // Int Random.Range excludes its upper bound: females get Dance1 to Dance4, males
        // EndMotion1 or EndMotion2. MeetBoss has no FixedUpdate branch, so the player stays in
        // place.
        curState = PlayerState.state_MeetBoss;

        if (sex == PlayerSex.FEMALE)
        {
            ator.Play(string.Format("Dance{0}", UnityEngine.Random.Range(1, 5)), 0);
        }
        else
        {
            ator.Play(string.Format("EndMotion{0}", Random.Range(1, 3)), 0);
        }
    }

    public void ShowSadOrOtherMotion()
    {
        // Range(0, 4) yields 0 to 3, giving each of the four emotions a one-in-four chance.
        int random = Random.Range(0, 4);
        if (random == 0)
        {
            ator.Play("Emotion_Angry", 0);
        }
        else if (random == 1)
        {
            ator.Play("Emotion_Cry", 0);
        }
        else if (random == 2)
        {
            ator.Play("Emotion_Happy", 0);
        }
        else
        {
            ator.Play("Emotion_Laugh", 0);
        }
    }

    #region 跳跃下落 前瞻 校准
    public void StopMove()
    {
        // StopMove has no FixedUpdate branch and turns raySwitch and the particles off, so the
        // player idles until another state is set.
        curState = PlayerState.state_StopMove;
        ator.Play("Idle", 0, 0);
    }

    #region 第四种情况 预测
    /// <summary>
    /// Fourth fallback: the level three floors below the one under the current height, continuing
    /// from the third step's result. Example at y = 6.6: (int)(3.3) = 3 gives level 0, so high =
    /// 6.5, dropTime ≈ 1.08 s, and the landing x lies about 5.96 + 0.2 from the current x.
    /// </summary>
    public PredictionResult _JumpDrop_CheckFailPre_4(PredictionResult lastResult)
    {
        //记录最后落地点
        Vector3 checkPos = Vector3.zero;

        PredictionResult result = new PredictionResult();
        float high = this.transform.position.y - (((int)(this.transform.position.y * .5f) - 3) * 2 + 0.1f);

        float dropTime = high / playerDropSpeed;

        // x starts from the current position, not from lastResult.finallyPos, and the forward
        // distance covers the whole fall to this level; only the direction comes from the previous
        // step.
        float x = transform.position.x;

        // The 0.2 nudge follows CurDir, even when an earlier step reversed the direction.
        if (CurDir == PlayerDir.TOTHELEFT)
        {
            x -= rayJumpDropPosX;
        }
        else if (CurDir == PlayerDir.TOTHERIGHT)
        {
            x += rayJumpDropPosX;
        }

        float forwardDistance = dropTime * playerJumpForwardSpeed;

        float y = (((int)(this.transform.position.y * .5f) - 3) * 2);

        Vector3 dir = lastResult.finallyDir;
        if (dir == Vector3.left)
        {
            x -= forwardDistance;
        }
        else if (dir == Vector3.right)
        {
            x += forwardDistance;
        }
        // z is fixed at 0, so the prediction assumes the play plane z = 0; y + 0.4 is the origin
        // of the 0.4-long ground ray.
        checkPos = new Vector3(x, y + .4f, 0);

        Vector3 dir2 = Vector3.zero;
        float disx = 0;
        // The wall ray is cast from the predicted point back toward the previous landing point,
        // over exactly the gap between them.
        if (checkPos.x > lastResult.finallyPos.x)
        {
            disx = Mathf.Abs(checkPos.x - lastResult.finallyPos.x);
            dir2 = Vector3.left;
        }
        else
        {
            disx = Mathf.Abs(lastResult.finallyPos.x - checkPos.x);
            dir2 = Vector3.right;
        }
        bool canHitedge = CheckLeftRightBlock(checkPos, disx, dir2);
        if (canHitedge)
        {
            //左右有阻挡
            Vector3 wallTop = v3_挡板pos + Vector3.up * 1.1f;
            // The wall is modelled as a vertical segment from 0.9 below to 1.1 above its
            // transform.
            Vector3 wallBottom = v3_挡板pos - Vector3.up * .9f;

            Vector3 pathStart = lastResult.finallyPos;
            Vector3 pathEnd = checkPos;

            // Reflection happens only if the path from the previous landing point to this one
            // actually crosses that segment.
            if (IsIntersection(wallTop, wallBottom, pathStart, pathEnd))
            {
                //修正X轴
                if (dir == Vector3.left)
                {
                    // Mirrors the landing x about the wall face offset by rayHlenfth and reverses
                    // the direction. axisX is a field, so this edits the value
                    // CheckLeftRightBlock stored.
                    axisX = axisX + rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = mirrorDistance + axisX;
                }
                else if (dir == Vector3.right)
                {
                    // Rightward case: the axis moves left by rayHlenfth and the point is placed
                    // that far to its left. Example: a wall at x = 3 and a predicted x = 3.8 give
                    // axis 2.5 and a new x of 1.2.
                    axisX = axisX - rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = axisX - mirrorDistance;
                }
                dir = -dir;
            }
        }

        CreatTestCube(checkPos);
        // Success means a layer-10 collider lies between the level's height and 0.4 above it.
        result.success = CheckCanGround(checkPos, 0.4f);
        result.finallyPos = checkPos;
        result.finallyDir = dir;
        return result;
    }
    #endregion
    #region 第三种情况 预测
    /// <summary>
    /// Third fallback, two floors below; same method as the fourth step with an offset of 2.
    /// Example at y = 6.6: level 2, high 4.5, dropTime 0.75 s, forward 4.125.
    /// </summary>
    public PredictionResult _JumpDrop_CheckFailPre_3(PredictionResult lastResult)
    {
        //记录最后落地点
        Vector3 checkPos = Vector3.zero;

        PredictionResult result = new PredictionResult();
        float high = this.transform.position.y - (((int)(this.transform.position.y * .5f) - 2) * 2 + 0.1f);

        float dropTime = high / playerDropSpeed;

        float x = transform.position.x;

        if (CurDir == PlayerDir.TOTHELEFT)
        {
            x -= rayJumpDropPosX;
        }
        else if (CurDir == PlayerDir.TOTHERIGHT)
        {
            x += rayJumpDropPosX;
        }

        float forwardDistance = dropTime * playerJumpForwardSpeed;

        float y = (((int)(this.transform.position.y * .5f) - 2) * 2);

        Vector3 dir = lastResult.finallyDir;
        if (dir == Vector3.left)
        {
            x -= forwardDistance;
        }
        else if (dir == Vector3.right)
        {
            x += forwardDistance;
        }
        checkPos = new Vector3(x, y + .4f, 0);

        Vector3 dir2 = Vector3.zero;
        float disx = 0;
        if (checkPos.x > lastResult.finallyPos.x)
        {
            disx = Mathf.Abs(checkPos.x - lastResult.finallyPos.x);
            dir2 = Vector3.left;
        }
        else
        {
            disx = Mathf.Abs(lastResult.finallyPos.x - checkPos.x);
            dir2 = Vector3.right;
        }
        bool canHitedge = CheckLeftRightBlock(checkPos, disx, dir2);
        if (canHitedge)
        {
            //左右有阻挡
            Vector3 wallTop = v3_挡板pos + Vector3.up * 1.1f;
            Vector3 wallBottom = v3_挡板pos - Vector3.up * .9f;

            Vector3 pathStart = lastResult.finallyPos;
            Vector3 pathEnd = checkPos;

            if (IsIntersection(wallTop, wallBottom, pathStart, pathEnd))
            {
                //修正X轴
                if (dir == Vector3.left)
                {
                    axisX = axisX + rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = mirrorDistance + axisX;
                }
                else if (dir == Vector3.right)
                {
                    axisX = axisX - rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = axisX - mirrorDistance;
                }
                dir = -dir;
            }
        }

        CreatTestCube(checkPos);
        result.success = CheckCanGround(checkPos, 0.4f);
        result.finallyPos = checkPos;
        result.finallyDir = dir;
        return result;
    }
    #endregion
    #region 第二种情况 预测
    /// <summary>
    /// Second fallback, one floor below. Example at y = 6.6: level 4, high 2.5, dropTime ≈ 0.42 s,
    /// forward ≈ 2.29.
    /// </summary>
    public PredictionResult _JumpDrop_CheckFailPre_2(PredictionResult lastResult)
    {
        //记录最后落地点
        Vector3 checkPos = Vector3.zero;

        PredictionResult result = new PredictionResult();
        float high = this.transform.position.y - (((int)(this.transform.position.y * .5f) - 1) * 2 + 0.1f);

        float dropTime = high / playerDropSpeed;

        float x = transform.position.x;

        if (CurDir == PlayerDir.TOTHELEFT)
        {
            x -= rayJumpDropPosX;
        }
        else if (CurDir == PlayerDir.TOTHERIGHT)
        {
            x += rayJumpDropPosX;
        }

        float forwardDistance = dropTime * playerJumpForwardSpeed;

        float y = (((int)(this.transform.position.y * .5f) - 1) * 2);

        Vector3 dir = lastResult.finallyDir;
        if (dir == Vector3.left)
        {
            x -= forwardDistance;
        }
        else if (dir == Vector3.right)
        {
            x += forwardDistance;
        }
        checkPos = new Vector3(x, y + .4f, 0);

        Vector3 dir2 = Vector3.zero;
        float disx = 0;
        if (checkPos.x > lastResult.finallyPos.x)
        {
            disx = Mathf.Abs(checkPos.x - lastResult.finallyPos.x);
            dir2 = Vector3.left;
        }
        else
        {
            disx = Mathf.Abs(lastResult.finallyPos.x - checkPos.x);
            dir2 = Vector3.right;
        }
        bool canHitedge = CheckLeftRightBlock(checkPos, disx, dir2);
        if (canHitedge)
        {
            //左右有阻挡
            Vector3 wallTop = v3_挡板pos + Vector3.up * 1.1f;
            Vector3 wallBottom = v3_挡板pos - Vector3.up * .9f;

            Vector3 pathStart = lastResult.finallyPos;
            Vector3 pathEnd = checkPos;

            if (IsIntersection(wallTop, wallBottom, pathStart, pathEnd))
            {
                //修正X轴
                if (dir == Vector3.left)
                {
                    axisX = axisX + rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = mirrorDistance + axisX;
                }
                else if (dir == Vector3.right)
                {
                    axisX = axisX - rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = axisX - mirrorDistance;
                }
                dir = -dir;
            }
        }

        CreatTestCube(checkPos);
        result.success = CheckCanGround(checkPos, 0.4f);
        result.finallyPos = checkPos;
        result.finallyDir = dir;
        return result;
    }
    #endregion
    #region 第一种情况 预测
    /// <summary>
    /// First check: the floor level just under the current height, found by rounding y / 2 down.
    /// Example after a Jump apex at y = 6.6: level 6, high 0.5, dropTime ≈ 0.083 s, forward ≈ 0.46,
    /// so with the 0.2 nudge the point sits 0.66 ahead at y 6.4.
    /// </summary>
    public PredictionResult _JumpDrop_CheckFailPre_1()
    {
        //记录最后落地点
        Vector3 checkPos = Vector3.zero;

        PredictionResult result = new PredictionResult();
        // Levels are 2 units apart with feet 0.1 above each, so high is the fall from here to foot
        // height on that level.
        float high = this.transform.position.y - ((int)(this.transform.position.y * .5f) * 2 + 0.1f);

        float dropTime = high / playerDropSpeed;

        float x = transform.position.x;
        float forwardDistance = dropTime * playerJumpForwardSpeed;
        float y = (int)(this.transform.position.y * .5f) * 2;

        Vector3 lastDir = Vector3.zero;
        if (CurDir == PlayerDir.TOTHELEFT)
        {
            lastDir = Vector3.left;
        }
        else if (CurDir == PlayerDir.TOTHERIGHT)
        {
            lastDir = Vector3.right;
        }

        if (lastDir == Vector3.left)
        {
            x -= forwardDistance;
        }
        else if (lastDir == Vector3.right)
        {
            x += forwardDistance;
        }

        if (CurDir == PlayerDir.TOTHELEFT)
        {
            x -= rayJumpDropPosX;
        }
        else if (CurDir == PlayerDir.TOTHERIGHT)
        {
            x += rayJumpDropPosX;
        }

        checkPos = new Vector3(x, y + .4f, 0);

        Vector3 dir = Vector3.zero;
        float disx = 0;
        // The wall ray runs from the predicted point back toward the current x; dir is the ray
        // direction, while the movement direction stays in lastDir.
        if (checkPos.x > transform.position.x)
        {
            disx = Mathf.Abs(checkPos.x - transform.position.x);
            dir = Vector3.left;
        }
        else
        {
            disx = Mathf.Abs(transform.position.x - checkPos.x);
            dir = Vector3.right;
        }
        bool canHitedge = CheckLeftRightBlock(checkPos, disx, dir);
        if (canHitedge)
        {
            //左右有阻挡
            Vector3 wallTop = v3_挡板pos + Vector3.up * 1.1f;
            Vector3 wallBottom = v3_挡板pos - Vector3.up * .9f;

            // Unlike the run-drop checks, the path starts at the feet, with no rayVlenfth lift.
            Vector3 pathStart = transform.position;
            Vector3 pathEnd = checkPos;

            if (IsIntersection(wallTop, wallBottom, pathStart, pathEnd))
            {
                //修正X轴
                if (lastDir == Vector3.left)
                {
                    axisX = axisX + rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = mirrorDistance + axisX;
                }
                else if (lastDir == Vector3.right)
                {
                    axisX = axisX - rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = axisX - mirrorDistance;
                }
                lastDir = -lastDir;
            }
        }

        CreatTestCube(checkPos);
        result.success = CheckCanGround(checkPos, 0.4f);
        result.finallyPos = checkPos;
        // finallyDir carries any reversal into the next step, so later predictions keep moving
        // away from the wall.
        result.finallyDir = lastDir;
        return result;
    }
    #endregion
    /// <summary>
    /// 这里是跳跃行为 下落的前瞻性判断
    /// </summary>
    public void JumpDrop_CheckFailPre()
    {
        //当人物正常播放的 前瞻性判断
        if (curState == PlayerState.state_Jump_Drop)
        {
            // Levels are tried nearest first, and the chain stops at the first one with ground; a
            // success changes nothing, and only four misses call HandleDrop. An air jump leads
            // back through JumpDrop, which predicts again.
            PredictionResult result = _JumpDrop_CheckFailPre_1();
            if (!result.success)
            {
                result = _JumpDrop_CheckFailPre_2(result);
                if (!result.success)
                {
                    result = _JumpDrop_CheckFailPre_3(result);
                    if (!result.success)
                    {
                        result = _JumpDrop_CheckFailPre_4(result);
                        if (!result.success)
                        {
                            HandleDrop();
                        }
                    }
                }
            }
        }

        return;

    }

    /// <summary>
    /// Segment test in the x-y plane: points are moved into x-z so that Cross(...).y is the 2D
    /// cross product, and the segments cross when each one's endpoints lie on opposite sides of the
    /// other's line. Example: wall (3, 5.1)-(3, 7.1) with path (4, 6)-(2, 6) returns true, while
    /// the same path at y = 8 returns false.
    /// </summary>
    bool IsIntersection(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        a = new Vector3(a.x, 0, a.y);
        b = new Vector3(b.x, 0, b.y);
        c = new Vector3(c.x, 0, c.y);
        d = new Vector3(d.x, 0, d.y);

        float d1 = Mathf.Sign(Vector3.Cross(d - c, a - c).y);
        float d2 = Mathf.Sign(Vector3.Cross(d - c, b - c).y);

        // Both signs are ±1, and Mathf.Sign gives 1 for 0, so this is an equality test: same side
        // means no crossing.
        if (Mathf.Approximately(d1, d2))
        {
            return false;
        }

        float d3 = Mathf.Sign(Vector3.Cross(b - a, c - a).y);
        float d4 = Mathf.Sign(Vector3.Cross(b - a, d - a).y);

        if (Mathf.Approximately(d3, d4))
        {
            return false;
        }

        return true;
    }

    #region 第三种情况 预测
    /// <summary>
    /// Third run-drop check, three floors below curFloor, continuing from the second step's landing
    /// point.
    /// </summary>
    public PredictionResult _RunDrop_CheckFailPre_3(PredictionResult lastResult)
    {
        //记录最后落地点
        Vector3 checkPos = Vector3.zero;

        PredictionResult result = new PredictionResult();
        //根据得到的层数找出  降落的时间
        float high = 2;
        // Unlike the jump checks, each step adds a fixed one-floor fall: 2 / 6 ≈ 0.333 s at run
        // speed 3.5 gives about 1.17 of forward travel per floor.
        float y = (curFloor - 3) * 2;

        float dropTime = high / playerDropSpeed;

        // x continues from the previous step's landing point, so the forward offsets build up
        // floor by floor.
        float x = lastResult.finallyPos.x;
        float forwardDistance = dropTime * playerRunSpeed;

        Vector3 dir = lastResult.finallyDir;
        if (dir == Vector3.left)
        {
            x -= forwardDistance;
        }
        else if (dir == Vector3.right)
        {
            x += forwardDistance;
        }

        checkPos = new Vector3(x, y + .4f, 0);

        //人物左右检测

        Vector3 dir2 = Vector3.zero;
        float disx = 0;
        if (checkPos.x > lastResult.finallyPos.x)
        {
            disx = Mathf.Abs(checkPos.x - lastResult.finallyPos.x);
            dir2 = Vector3.left;
        }
        else
        {
            disx = Mathf.Abs(lastResult.finallyPos.x - checkPos.x);
            dir2 = Vector3.right;
        }
        bool canHitedge = CheckLeftRightBlock(checkPos, disx, dir2);
        if (canHitedge)
        {
            //左右有阻挡
            Vector3 wallTop = v3_挡板pos + Vector3.up * 1.1f;
            Vector3 wallBottom = v3_挡板pos - Vector3.up * .9f;

            // The path starts rayVlenfth above the previous landing point before the crossing
            // test.
            Vector3 pathStart = lastResult.finallyPos + Vector3.up * rayVlenfth;
            Vector3 pathEnd = checkPos;

            if (IsIntersection(wallTop, wallBottom, pathStart, pathEnd))
            {
                //修正X轴
                if (dir == Vector3.left)
                {
                    axisX = axisX + rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = mirrorDistance + axisX;
                }
                else if (dir == Vector3.right)
                {
                    axisX = axisX - rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = axisX - mirrorDistance;
                }
                dir = -dir;
            }
        }

        CreatTestCube(checkPos);
        result.success = CheckCanGround(checkPos, 0.4f);
        result.finallyPos = checkPos;
        result.finallyDir = dir;
        return result;
    }
    #endregion
    #region 第二种情况 预测
    /// <summary>
    /// Second run-drop check, two floors below curFloor, one more floor's travel beyond the first
    /// landing point.
    /// </summary>
    public PredictionResult _RunDrop_CheckFailPre_2(PredictionResult lastResult)
    {
        //记录最后落地点
        Vector3 checkPos = Vector3.zero;

        PredictionResult result = new PredictionResult();
        //根据得到的层数找出  降落的时间
        float high = 2;
        float y = (curFloor - 2) * 2;

        float dropTime = high / playerDropSpeed;

        float x = lastResult.finallyPos.x;
        float forwardDistance = dropTime * playerRunSpeed;

        Vector3 dir = lastResult.finallyDir;
        if (dir == Vector3.left)
        {
            x -= forwardDistance;
        }
        else if (dir == Vector3.right)
        {
            x += forwardDistance;
        }

        checkPos = new Vector3(x, y + .4f, 0);

        //人物左右检测

        Vector3 dir2 = Vector3.zero;
        float disx = 0;
        if (checkPos.x > lastResult.finallyPos.x)
        {
            disx = Mathf.Abs(checkPos.x - lastResult.finallyPos.x);
            dir2 = Vector3.left;
        }
        else
        {
            disx = Mathf.Abs(lastResult.finallyPos.x - checkPos.x);
            dir2 = Vector3.right;
        }
        bool canHitedge = CheckLeftRightBlock(checkPos, disx, dir2);
        if (canHitedge)
        {
            //左右有阻挡
            Vector3 wallTop = v3_挡板pos + Vector3.up * 1.1f;
            Vector3 wallBottom = v3_挡板pos - Vector3.up * .9f;

            Vector3 pathStart = lastResult.finallyPos + Vector3.up * rayVlenfth;
            Vector3 pathEnd = checkPos;

            if (IsIntersection(wallTop, wallBottom, pathStart, pathEnd))
            {
                //修正X轴
                if (dir == Vector3.left)
                {
                    axisX = axisX + rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = mirrorDistance + axisX;
                }
                else if (dir == Vector3.right)
                {
                    axisX = axisX - rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = axisX - mirrorDistance;
                }
                dir = -dir;
            }
        }

        CreatTestCube(checkPos);
        result.success = CheckCanGround(checkPos, 0.4f);
        result.finallyPos = checkPos;
        result.finallyDir = dir;
        return result;
    }
    #endregion
    #region 第一种情况 预测
    /// <summary>
    /// First run-drop check: the floor directly below, at height (curFloor - 1) × 2, reached after
    /// one floor's fall. Example: curFloor 5, facing right at x = 1, gives checkPos (2.17, 8.4, 0).
    /// </summary>
    public PredictionResult _RunDrop_CheckFailPre_1()
    {
        //记录最后落地点
        Vector3 checkPos = Vector3.zero;

        PredictionResult result = new PredictionResult();
        //根据得到的层数找出  降落的时间
        float high = 2;
        float y = (curFloor - 1) * 2;

        float dropTime = high / playerDropSpeed;

        float x = transform.position.x;
        float forwardDistance = dropTime * playerRunSpeed;

        Vector3 lastDir = Vector3.zero;
        if (CurDir == PlayerDir.TOTHELEFT)
        {
            lastDir = Vector3.left;
        }
        else if (CurDir == PlayerDir.TOTHERIGHT)
        {
            lastDir = Vector3.right;
        }
        if (lastDir == Vector3.left)
        {
            x -= forwardDistance;
        }
        else if (lastDir == Vector3.right)
        {
            x += forwardDistance;
        }

        checkPos = new Vector3(x, y + .4f, 0);
        //人物左右检测

        Vector3 dir = Vector3.zero;
        float disx = 0;
        if (checkPos.x > transform.position.x)
        {
            disx = Mathf.Abs(checkPos.x - transform.position.x);
            dir = Vector3.left;
        }
        else
        {
            disx = Mathf.Abs(transform.position.x - checkPos.x);
            dir = Vector3.right;
        }
        disx = Mathf.Abs(checkPos.x - transform.position.x);
        bool canHitedge = CheckLeftRightBlock(checkPos, disx, dir);
        if (canHitedge)
        {
            //左右有阻挡
            Vector3 wallTop = v3_挡板pos + Vector3.up * 1.1f;
            Vector3 wallBottom = v3_挡板pos - Vector3.up * .9f;

            Vector3 pathStart = transform.position + Vector3.up * rayVlenfth;
            Vector3 pathEnd = checkPos;

            if (IsIntersection(wallTop, wallBottom, pathStart, pathEnd))
            {
                print("有交点");
                DDLog.Log(wallTop, wallBottom, pathStart, pathEnd);

                //修正X轴
                if (lastDir == Vector3.left)
                {
                    axisX = axisX + rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = mirrorDistance + axisX;
                }
                else if (lastDir == Vector3.right)
                {
                    axisX = axisX - rayHlenfth;
                    float mirrorDistance = Mathf.Abs(checkPos.x - axisX);
                    checkPos.x = axisX - mirrorDistance;
                }
                lastDir = -lastDir;
            }
        }

        CreatTestCube(checkPos);
        result.success = CheckCanGround(checkPos, 0.4f);
        result.finallyPos = checkPos;
        result.finallyDir = lastDir;
        return result;
    }
    #endregion
    /// <summary>
    /// 这里是跑行为 下落的前瞻性判断
    /// </summary>
    public void RunDrop_CheckFailPre()
    {
        // Three levels are tried, one fewer than for jump drops; HandleDrop runs only when all of
        // them miss.
        if (curState == PlayerState.state_Run_Drop)
        {
            PredictionResult result = _RunDrop_CheckFailPre_1();
            if (!result.success)
            {
                result = _RunDrop_CheckFailPre_2(result);
                if (!result.success)
                {
                    result = _RunDrop_CheckFailPre_3(result);
                    if (!result.success)
                    {
                        HandleDrop();

                    }
                }
            }
        }

        return;
    }

    /// <summary>
    /// Casts against layer 12 only. On a hit it stores the wall object's transform position, not
    /// the hit point, so the mirror axis is the wall's centre x; on a miss nothing is written, and
    /// callers read these fields only after a hit.
    /// </summary>
    private bool CheckLeftRightBlock(Vector3 pos, float length, Vector3 dir)
    {
        Ray ray = new Ray(pos, dir);
        RaycastHit hitinfo;
        bool result = Physics.Raycast(ray, out hitinfo, length, 1 << 12);

        Debug.DrawLine(ray.origin, hitinfo.point, Color.blue);

        if (result)
        {
            axisX = hitinfo.transform.position.x;

            v3_挡板pos = hitinfo.transform.position;

            return true;
        }
        return false;
    }

    /// <summary>
    /// Down ray of length high on layer 10; the predictions pass 0.4 from an origin 0.4 above the
    /// level, so it reaches exactly down to the level height.
    /// </summary>
    private bool CheckCanGround(Vector3 pos, float high)
    {
        Ray ray = new Ray(pos, Vector3.down);
        RaycastHit hitinfo;
        return Physics.Raycast(ray, out hitinfo, high, 1 << 10);
    }

    private void CreatTestCube(Vector3 pos)
    {
    }

    #endregion

    /// <summary>
    /// Rescue sequence: leaves GameState.GAME, inflates the sack above the player, waits until the
    /// camera no longer sees the player, then moves it to the save point with the map and camera
    /// reset.
    /// </summary>
    IEnumerator UseJumpSack()
    {
        // Leaving GAME stops Update from queueing taps during the rescue.
        GameRoot.Instance.CurGameState = GameState.DoingSomething;
        //处理一些数据
        curState = PlayerState.state_JumpSack;
        // One sack per grant: the flag has to be set true again before another rescue can happen.
        canUseJumpSack = false;

        //初始化气球
        if (jumpsack != null)
        {
            jumpsack.gameObject.SetActive(true);
            jumpsack.Init();
        }
        else
        {
            jumpsack = Instantiate(GameRoot.Instance.jumpsack_prefab);
            jumpsack.Init();
        }
        GamePool.SpawnUseJumpSack(this);

        // Parented 1 unit above the player, so the sack follows the JumpSack drift in FixedUpdate.
        jumpsack.transform.SetParent(transform);
        jumpsack.transform.localPosition = Vector3.up * 1;
        jumpsack.BecomeBig();

        ator.Play("JumpSack", 0, 0);

        // Polled once per frame; the coroutine waits here for as long as IsInView reports the
        // player on screen.
        while (CameraCanSeeMe(GameRoot.Instance.gameCam.cam))
        {
            yield return null;
        }

        jumpsack.gameObject.SetActive(false);

        // Computed before the region list changes, so CountSavePoint still sees the current
        // region.
        Vector3 pos = CountSavePoint();

        // When more than one region is recorded, the region being fallen from is removed and play
        // resumes in the newest one left; the list must hold at least one region here.
        if (gameRegionList.Count > 1)
        {
            gameRegionList.Remove(curGameregion);
        }
        curGameregion = gameRegionList[gameRegionList.Count - 1];

        // StopMove holds the player at the save point until the next state change starts it
        // moving.
        curState = PlayerState.state_StopMove;
        ator.Play("Run", 0, 0);

        GameRoot.Instance.gameMap.Reset();

        GoTargetPosition(pos);

        GameRoot.Instance.gameCam.Reset_SavePlayer();
        GameRoot.Instance.gameCam.FollowTarget(pos);
    }

    /// <summary>
    /// Furthest region reached by number; UpdateGameregion never moves it back to a lower number.
    /// </summary>
    public GameRegion curGameregion;
    /// <summary>
    /// One region per number, in order of first contact; CountSavePoint reads its last two entries.
    /// </summary>
    public List<GameRegion> gameRegionList;

    /// <summary>
    /// 计算 保存点坐标 并返回此点坐标
    /// </summary>
    /// <returns></returns>
    private Vector3 CountSavePoint()
    {
        // The respawn is on the last floor of the newest region if the player is already standing
        // there; otherwise it is the last floor of the region before it, or the start point when
        // only one region is recorded. Example: [R2, R3] with the player on a middle floor of R3
        // gives R2's last floor, 0.1 up.
        Vector3 pos = Vector3.zero;
        if (gameRegionList.Count == 1)
        {
            if (curGameFloor == gameRegionList[0].arr_Child[gameRegionList[0].arr_Child.Length - 1])
            {
                pos = curGameFloor.transform.position + Vector3.up * 0.1f;
            }
            else
            {
                // Origin plus the usual 0.1 foot offset, the spawn point used by Init and restart.
                pos = Vector3.up * 0.1f;
            }
        }
        else
        {
            if (curGameFloor == gameRegionList[gameRegionList.Count - 1].arr_Child[gameRegionList[gameRegionList.Count - 1].arr_Child.Length - 1])
            {
                pos = curGameFloor.transform.position + Vector3.up * 0.1f;
            }
            else
            {
                GameRegion previousRegion = gameRegionList[gameRegionList.Count - 2];
                GameFloor endFloor = previousRegion.arr_Child[previousRegion.arr_Child.Length - 1];

                pos = endFloor.transform.position + Vector3.up * 0.1f;
            }
        }

        return pos;
    }

    /// <summary>
    /// Revive path after a fail fall: undoes SetSlowSpeed's speeds and tilt, moves the player to
    /// the save point and hands the camera back; unlike UseJumpSack, it neither resets the map nor
    /// hides a sack.
    /// </summary>
    public void SaveMeAndCameraFollowMe()
    {

        SetNormalSpeed();

        Vector3 pos = CountSavePoint();

        transform.position = pos;

        // Floors sit 2 apart with feet 0.1 up, and adding 1 before halving keeps a height a hair
        // under an even value from truncating to the floor below. Example: y = 8.0999 gives 8.9999
        // / 2, truncated to 4; without the 1 it would give 3.
        curFloor = (int)((pos.y - 0.1f + 1) / 2);

        if (gameRegionList.Count > 1)
        {
            gameRegionList.Remove(curGameregion);
        }
        curGameregion = gameRegionList[gameRegionList.Count - 1];

        curState = PlayerState.state_StopMove;
        ator.Play("Run", 0, 0);

        GameRoot.Instance.gameCam.Reset_SavePlayer();
        GameRoot.Instance.gameCam.FollowTarget(pos);
    }

    /// <summary>
    /// Teleports with the same height-to-floor formula as SaveMeAndCameraFollowMe; curGameFloor
    /// keeps its previous value.
    /// </summary>
    private void GoTargetPosition(Vector3 pos)
    {
        transform.position = pos;
        ator.Play("Run", 0, 0);
        curFloor = (int)((pos.y - 0.1f + 1) / 2);
    }

    Coroutine cor_jumpsack;
    //处理第一种掉落的方式
    private void HandleDrop()
    {
        // Returning when the state is already FAIL keeps a second predicted miss from repeating
        // the fail sequence.
        if (GameRoot.Instance.CurGameState == GameState.FAIL)
        {
            return;
        }

        // Restarting the coroutine stops a rescue still in progress before a new one begins.
        if (canUseJumpSack)
        {
            if (cor_jumpsack != null)
            {
                StopCoroutine(cor_jumpsack);
            }
            cor_jumpsack = StartCoroutine(UseJumpSack());
        }
        else
        {
            // FAIL is set at once, so Update stops queueing taps and a repeat call returns early.
            GameRoot.Instance.CurGameState = GameState.FAIL;
            curState = PlayerState.state_FailDrop;


            // After a short delay the player switches to the swim clip and the slow, tilted fall.
            DDDelay.DelayCall(0.2f, () =>
            {
                ator.Play("male_move_swim", 0, 0);
                SetSlowSpeed();


                GamePool.Spawn_失败掉落尖叫(this);
            });

            // DOTween animates a local float from 0 to 2 over 1 s purely as a timer;
            // SetUpdate(true) runs it on unscaled time, so the fail UI still appears when the time
            // scale is 0.
            float time = 0;
            DOTween.To(() =>
            {
                return time;
            }, x =>
            {
                time = x;
            }, 2, 1).SetUpdate(true).OnComplete(() =>
            {

                DD.DDPool.StopMusic();
                GamePool.SpawnFail(this);
                UIRoot.Instance.ShowFailUI();
            });
        }
        // Runs on both paths; after a rescue, UseJumpSack hands following back through
        // FollowTarget.
        GameRoot.Instance.gameCam.curState = Follow.NONE;
    }

    /// <summary>
    /// Tilts about local x by 10° per second and checks after each frame; from the 270 set by
    /// SetSlowSpeed, it stops once x passes 300, about 3 s later.
    /// </summary>
    IEnumerator RotateX45()
    {
        while (true)
        {
            transform.Rotate(Vector3.right, Time.deltaTime * 10);
            yield return null;
            if (transform.localRotation.eulerAngles.x > 300)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Fail-fall pose: lifts the player 0.75, pitches it to 270° while keeping y and z, starts the
    /// tilt, and cuts speeds and animator speed to 0.5. ator.speed is written directly, so it holds
    /// until the next state change or SetNormalSpeed.
    /// </summary>
    private void SetSlowSpeed()
    {
        transform.position = transform.position + Vector3.up * 0.75f;
        Vector3 vv = transform.rotation.eulerAngles;
        transform.rotation = Quaternion.Euler(new Vector3(270, vv.y, vv.z));
        rotate45 = StartCoroutine(RotateX45());
        playerDropSpeed = 0.5f;
        playerRunSpeed = 0.5f;
        playerJumpForwardSpeed = 0.5f;
        ator.speed = 0.5f;
    }

    /// <summary>
    /// Undoes SetSlowSpeed: stops the tilt, sets the pure yaw for CurDir as a local rotation, and
    /// puts the four speeds and the animator speed back to their Awake values.
    /// </summary>
    public void SetNormalSpeed()
    {
        if (rotate45 != null)
        {
            StopCoroutine(rotate45);
        }
        if (CurDir == PlayerDir.TOTHELEFT)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
        }
        else if (CurDir == PlayerDir.TOTHERIGHT)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }

        playerRiseSpeed = 10f;
        playerDropSpeed = 6f;
        playerRunSpeed = 3.5f;
        playerJumpForwardSpeed = 5.5f;

        ator.speed = 1f;
    }

    Coroutine rotate45;

    /// <summary>
    /// 添加带子
    /// </summary>
    /// <param name="region"></param>
    public void RecordGameRegion(GameRegion region)
    {
        // Keeps one entry per region number: a new object whose number is already listed replaces
        // that entry and goes to the end. Example: [A(1), B(2)] plus a new C numbered 1 gives [B,
        // C]; touching B again changes nothing.
        if (!gameRegionList.Contains(region))
        {
            for (int i = 0; i < gameRegionList.Count; i++)
            {
                if (gameRegionList[i].number == region.number)
                {
                    gameRegionList.RemoveAt(i);
                    break;
                }
            }
            gameRegionList.Add(region);
        }
    }

    public void UpdateGameregion(GameRegion region)
    {
        // Lower numbers are ignored, so curGameregion only moves forward; an equal number replaces
        // it with the new object.
        if (curGameregion != null && region.number < curGameregion.number)
        {
            return;
        }
        curGameregion = region;
        curRegionNumber = region.number;
    }

    /// <summary>
    /// Ground probe: a 0.15 ray cast from 0.1 above the feet finds layer-10 colliders up to 0.05
    /// below them. The hit transform's grandparent must hold the GameFloor, and that floor's parent
    /// the GameRegion.
    /// </summary>
    public void RayUpdateData()
    {
        //地面检测

        Ray ray2 = new Ray(transform.position + Vector3.up * 0.1f, Vector3.down);
        RaycastHit hitInfo;
        bool result = Physics.Raycast(ray2, out hitInfo, 0.15f, 1 << 10);
        if (result)
        {
            Transform floor = hitInfo.transform;
            if (floor != null)
            {
                //更新人物的 当前脚下的地板
                GameFloor tempfloor = floor.parent.parent.GetComponent<GameFloor>();
                GameRegion region = tempfloor.transform.parent.GetComponent<GameRegion>();
                UpdateCurFloor(tempfloor);
                RecordGameRegion(region);
                UpdateGameregion(region);
            }
        }
    }

    public bool CameraCanSeeMe(Camera gameCam)
    {
        return IsInView(transform.position, gameCam);
    }

    /// <summary>
    /// WorldToViewportPoint also maps points behind the camera into range, so the dot product with
    /// the camera's forward rules those out; on screen means in front of the camera and within 0 to
    /// 1 on both viewport axes.
    /// </summary>
    public bool IsInView(Vector3 worldPos, Camera gameCam)
    {
        Transform camTransform = gameCam.transform;
        Vector2 viewPos = gameCam.WorldToViewportPoint(worldPos);
        Vector3 dir = (worldPos - camTransform.position).normalized;
        float dot = Vector3.Dot(camTransform.forward, dir);//判断物体是否在相机前面

        return dot > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1;
    }

    /// <summary>
    /// Skipped when man.talk is already set; otherwise a pooled dialog box is set up on this
    /// transform for man.
    /// </summary>
    public void ShowDialogBox(GameRunningMan man)
    {
        if (man.talk)
        {
            return;
        }

        GameDialogBox box = GamePool.SpawnGameDialogBox(this);
        box.Init(transform, man);
    }

    /// <summary>
    /// Spawns a box with no talk check, unlike ShowDialogBox.
    /// </summary>
    public void SayLoveYou()
    {
        GameDialogBox box = GamePool.SpawnGameDialogBox(this);
        box.LoveYou(transform);
    }
}
