/*
 * Drives one background pedestrian. Init instantiates a random male or female model, tints every
 * material with one color and starts a random animation state with a facing. State and Speed then
 * steer FixedUpdate, which moves the figure forward and flips its direction when a short raycast
 * meets a side ItemShape. StopMove and RecoverState pause and resume movement, and RandomMotion
 * gives either a dialog box or a new state, at most once per delay window.
 */
using DD;
using System.Collections.Generic;
using UnityEngine;

public enum PlayerSex
{
    MALE,
    FEMALE
}

public class GameRunningMan : MonoBehaviour
{
    /// <summary>
    /// Fetched in Init after the model is instantiated, and needed by every state method that calls
    /// Play.
    /// </summary>
    private Animator ator;
    public Color curColor;
    /// <summary>
    /// Gathers instanced materials from all child renderers so SetColor can tint them together.
    /// </summary>
    public List<Material> matList;
    public PlayerSex sexType;
    public GameObject Model;
    public enum State
    {
        RUN,
        WALK,
        IDLE,
        EMOTION,
        STANDACT,
        STOPMOVE
    }
    public PlayerDir curDir;
   
    public RunningManType type;
    public State state;
    /// <summary>
    /// Setting the direction also sets rotation: yaw 90 for right, -90 for left and 0 for anything
    /// else.
    /// </summary>
    public PlayerDir CurDir
    {
        get { return curDir; }
        set
        { 
            curDir = value;
            if (curDir == PlayerDir.TOTHERIGHT)
            {
                transform.rotation = Quaternion.Euler(Vector3.up * 90);
            }
            else if (curDir == PlayerDir.TOTHELEFT)
            {
                transform.rotation = Quaternion.Euler(Vector3.up * -90);
            }
            else
            {
                transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }
    }

    /// <summary>
    /// Set only by RandomType when it picks JUMP_SACK; nothing here clears it.
    /// </summary>
    public bool haveJumpSack = false;
    /// <summary>
    /// Saved by StopMove so RecoverState can tell what to resume.
    /// </summary>
    private State lastState;
    void Start()
    {
        
    }
    /// <summary>
    /// Order matters: the model must exist before materials and Animator are gathered, and ator
    /// must be set before RandomState calls Play.
    /// </summary>
    public void Init()
    {
        SetModel();
        GetSkinMaterials();
        GetMeshMaterials();
        SetColor();

        ator = GetComponentInChildren<Animator>();
        RandomState();
    }
    /// <summary>
    /// Each of the five states is 20% likely. Moving states head against the player's current
    /// direction, and if the player has neither side direction they keep their own.
    /// </summary>
    void MeetRandomState()
    {
        float power = Random.value;
        if (power < 0.2f)
        {
            Idle();
        }
        else if (power < 0.4f)
        {
            Run();
        }
        else if (power < 0.6f)
        {
            Walk();
        }
        else if (power < 0.8f)
        {
            Emotion();
        }
        else
        {
            StandAct();
        }
        if (state == State.RUN || state == State.WALK)
        {
            if (GameRoot.Instance.player.CurDir == PlayerDir.TOTHERIGHT)
            {
                CurDir = PlayerDir.TOTHELEFT;
            }
            else if (GameRoot.Instance.player.CurDir == PlayerDir.TOTHELEFT)
            {
                CurDir = PlayerDir.TOTHERIGHT;
            }
        }
        else
        {
            // A standing figure faces left or right 25% of the time each, and otherwise faces 180
            // degrees.
            float roadPower = Random.value;

            if (roadPower < 0.25f)
            {
                CurDir = PlayerDir.TOTHELEFT;
            }
            else if (roadPower < 0.5)
            {
                CurDir = PlayerDir.TOTHERIGHT;
            }
            else
            {
                CurDir = PlayerDir.EMPTY;
                // The EMPTY setter resets rotation to 0, so the 180 degree turn must come after
                // it.
                transform.rotation = Quaternion.Euler(Vector3.up * 180f);
            }
        }
    }
    /// <summary>
    /// Same state odds as MeetRandomState, but a moving figure picks left or right by coin flip
    /// instead of looking at the player.
    /// </summary>
    void RandomState()
    {
        float power = Random.value;
        if (power < 0.2f)
        {
            Idle();
        }
        else if (power < 0.4f)
        {
            Run();
        }
        else if (power < 0.6f)
        {
            Walk();
        }
        else if (power < 0.8f)
        {
            Emotion();
        }
        else
        {
            StandAct();
        }
        if (state == State.RUN || state == State.WALK)
        {
            if (Random.value < 0.5f)
            {
                CurDir = PlayerDir.TOTHELEFT;
            }
            else
            {
                CurDir = PlayerDir.TOTHERIGHT;
            }
        }
        else
        {
            float roadPower = Random.value;

            if (roadPower < 0.25f)
            {
                CurDir = PlayerDir.TOTHELEFT;
            }
            else if (roadPower < 0.5)
            {
                CurDir = PlayerDir.TOTHERIGHT;
            }
            else
            {
                CurDir = PlayerDir.EMPTY;
                transform.rotation = Quaternion.Euler(Vector3.up * 180f);
            }
        }
    }
    /// <summary>
    /// 20% PLANE, 20% JUMP_SACK, 60% DIALOG_BOX.
    /// </summary>
    public void RandomType()
    {
        float power = Random.value;
        if (power < 0.2f)
        {
            type = RunningManType.PLANE;
        }
        else if (power < 0.4f)
        {
            type = RunningManType.JUMP_SACK;
        }
        else
        {
            type = RunningManType.DIALOG_BOX;
        }

        if (type == RunningManType.JUMP_SACK)
        {
            haveJumpSack = true;
        }
    }
    public void Close()
    {
        type = RunningManType.CLOSE;
    }
    /// <summary>
    /// Parents the chosen prefab to this transform, so the GetComponentsInChildren calls in Init
    /// find its renderers and Animator.
    /// </summary>
    void SetModel()
    {
        float power = Random.value;
        if (power<0.5f)
        {
            GameObject[] arr =GameRoot.Instance.femaleArr;
            Model = Instantiate(arr[Random.Range(0, arr.Length)], transform);
            sexType = PlayerSex.FEMALE;
        }
        else
        {
            GameObject[] arr = GameRoot.Instance.maleArr;
            Model = Instantiate(arr[Random.Range(0, arr.Length)], transform);
            sexType = PlayerSex.MALE;
        }
    }
    /// <summary>
    /// Renderer.materials returns per-renderer instances, so tinting them leaves the shared
    /// material assets unchanged.
    /// </summary>
    void GetMeshMaterials()
    {
        MeshRenderer[] arr = GetComponentsInChildren<MeshRenderer>(); 

        for (int i = 0; i < arr.Length; i++)
        {
            for (int j = 0; j < arr[i].materials.Length; j++)
            {
                matList.Add(arr[i].materials[j]);
            }
        }
    }
    void GetSkinMaterials()
    {
       SkinnedMeshRenderer[] arr = GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < arr.Length; i++)
        {
            for (int j = 0; j < arr[i].materials.Length; j++)
            {
                matList.Add(arr[i].materials[j]);
            }
        }
    }
    void SetColor()
    {
        // Integer Random.Range excludes 10, so indices 0 to 9 are used and colorArr needs at least
        // ten colors.
        curColor = GameRoot.Instance.colorArr[Random.Range(0, 10)];

        for (int i = 0; i < matList.Count; i++)
        {
            matList[i].color = curColor;
        }
    }
    void Run()
    {
        int index = Random.Range(0, 3);
        if (index == 0)
        {
            ator.Play("Run", 0);
        }
        else if (index == 1)
        {
            ator.Play("Run_Happy", 0);
        }
        else
        {
            ator.Play("Run_Jogging", 0);
        }
        state = State.RUN;
        // Run speed falls between 3 and 5 units per second.
        Speed = Random.Range(3f, 5f);
    }
    void Walk()
    {
        int index = Random.Range(0, 3);
        if (index == 0)
        {
            ator.Play("Walk", 0);
        }
        else if (index == 1)
        {
            ator.Play("Walk_Sad", 0);
        }
        else
        {
            ator.Play("Walk_Sneak", 0);
        }
        state = State.WALK;
        // FixedUpdate halves walk speed, so a walker moves 0.25 to 1 unit per second.
        Speed = Random.Range(0.5f, 2f);
    }
    void Idle()
    {
        int index = Random.Range(0, 2);
        if (index == 0)
        {
            ator.Play("Idle_Pant", 0);
        }
        else
        {
            ator.Play("Idle", 0);
        }
        state = State.IDLE;
    }
    void Emotion()
    {
        int index = Random.Range(0, 4);
        if (index == 0)
        {
            ator.Play("Emotion_Angry", 0);
        }
        else if (index==1)
        {
            ator.Play("Emotion_Cry", 0);
        }
        else if (index == 2)
        {
            ator.Play("Emotion_Happy", 0);
        }
        else
        {
            ator.Play("Emotion_Laugh", 0);
        }
        state = State.EMOTION;
    }
    void StandAct()
    {
        // Indices 0 to 8 match the nine branches, so a clip is always played.
        int index = Random.Range(0, 9);
        if (index == 0)
        {
            ator.Play("Stand_Greet", 0);
        } 
        else if (index == 1)
        {
            ator.Play("Stand_SayNo", 0);
        }
        else if (index == 2)
        {
            ator.Play("Stand_SayYes", 0);
        }
        else if (index == 3)
        {
            ator.Play("Stand_SayHi", 0);
        }
        else if (index == 4)
        {
            ator.Play("Stand_Talk", 0);
        }
        else if (index == 5)
        {
            ator.Play("Stand_Celebration1", 0);
        }
        else if (index == 6)
        {
            ator.Play("Stand_Celebration2", 0);
        }
        else if (index == 7)
        {
            ator.Play("Stand_Celebration3", 0);
        }
        else if (index == 8)
        {
            ator.Play("Dance", 0);
        }

        state = State.STANDACT;
    }

    /// <summary>
    /// Calling this twice stores STOPMOVE as lastState, and RecoverState then changes nothing.
    /// </summary>
    public void StopMove()
    {
        lastState = state;
        ator.Play("Idle", 0);
        state = State.STOPMOVE;
    }
    /// <summary>
    /// Only IDLE, RUN and WALK are resumed, each with its base clip rather than the variant played
    /// before. After EMOTION or STANDACT the state stays STOPMOVE, and Speed keeps its earlier
    /// value.
    /// </summary>
    public void RecoverState()
    {
        if (lastState == State.IDLE)
        {
            ator.Play("Idle", 0);
            state = State.IDLE;
        }
        else if (lastState == State.RUN)
        {
            ator.Play("Run", 0);
            state = State.RUN;
        }
        else if (lastState == State.WALK)
        {
            ator.Play("Walk", 0);
            state = State.WALK;
        }
    }
    private float Speed;
    private void FixedUpdate()
    {
        // Idle and stopped figures skip the raycast too, while EMOTION and STANDACT figures stand
        // still but still check ahead.
        if (state == State.IDLE||state==State.STOPMOVE)
        {
            return;
        }
        if (state == State.RUN)
        {
            transform.position += transform.forward * Speed * Time.fixedDeltaTime;
        }
        if (state == State.WALK)
        {
            transform.position += transform.forward * Speed*0.5f * Time.fixedDeltaTime;
        }
        Ray ray = new Ray(transform.position+Vector3.up*0.1f, transform.forward);
        RaycastHit hit;
        // Casts 0.4 units forward from 0.1 above the feet against layer 12 only.
        bool haveHit = Physics.Raycast(ray, out hit,0.4f, 1 << 12);
        if (haveHit)
        {
            ItemShape shape = hit.transform.gameObject.GetComponent<ItemShape>();
            if (shape != null)
            {
                if (shape.type == ItemShape.ShapeType.Left_Disappear
                    || shape.type == ItemShape.ShapeType.Right_Disappear
                    || shape.type == ItemShape.ShapeType.Left
                    || shape.type == ItemShape.ShapeType.Right)
                {
                    // The four side shape types reverse a walker's direction, while a figure with
                    // EMPTY direction keeps its facing.
                    if (CurDir == PlayerDir.TOTHERIGHT)
                    {
                        CurDir = PlayerDir.TOTHELEFT;
                    }
                    else if (CurDir == PlayerDir.TOTHELEFT)
                    {
                        CurDir = PlayerDir.TOTHERIGHT;
                    }
                }
            }
        }
    }

    public bool talk;
    /// <summary>
    /// Marks the figure as talking and hands it to GamePool, then binds the spawned box to this
    /// transform.
    /// </summary>
    void ShowDialogBox()
    {
        talk = true;
        var dialogBox = GamePool.SpawnGameDialogBox(this);
        dialogBox.Init(this.transform);
    }
    private bool motion = false;
    /// <summary>
    /// 35% chance of a dialog box and 35% of a new state via MeetRandomState; the remaining 30%
    /// does nothing but still sets the lock.
    /// </summary>
    public void RandomMotion()
    {
        if (motion)
        {
            return;
        }
        motion = true;
        float power = Random.value;
        if (power < 0.35f)
        {
            ShowDialogBox();
        }

        else if (power < 0.7)
        {
            MeetRandomState();
        }


        // The motion flag is cleared only in this callback, passed to DD.DDDelay.DelayCall with
        // 2f, so calls made before it runs return at once.
        DD.DDDelay.DelayCall(2f,
            () =>
            {
                motion = false;
            });
    }
}
