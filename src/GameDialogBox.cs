/*
 * Shows a pooled speech bubble above a target transform: either an expression sprite or a short
 * line of text. The bubble grows from zero scale and is then handed back to the pool. Init, its
 * overload taking a GameRunningMan, and LoveYou each place the bubble 1.5 units above the target,
 * store that offset in delta, pick content and call BoxAnimation. FixedUpdate keeps the bubble at
 * that offset while target is set. BoxAnimation's completion schedules the recycle, and tw_box
 * lets a reused bubble be recycled by its latest grow alone.
 */
using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Expects expression, text and dialogBox to be assigned in the Inspector before any method here
/// runs, since every helper writes to them directly.
/// </summary>
public class GameDialogBox : MonoBehaviour
{
    /// <summary>
    /// Sprite assets read by the helpers: happy_sprite and love_sprite go to the expression
    /// renderer and dialogBox_sprite to the bubble background. Nothing in this class changes them.
    /// </summary>
    public Sprite happy_sprite;
    public Sprite love_sprite;
    public Sprite dialogBox_sprite;
    /// <summary>
    /// Face renderer, separate from the bubble background. Happy and Love set only this one, so
    /// after DataReset an expression pick shows the face with no bubble and no text.
    /// </summary>
    public SpriteRenderer expression;
    /// <summary>
    /// Emptied by DataReset; text picks overwrite it, and expression picks leave it empty.
    /// </summary>
    public TextMesh text;
    /// <summary>
    /// Bubble background renderer. Its sprite is null after DataReset, and in this class it is set
    /// back only together with a line of text.
    /// </summary>
    public SpriteRenderer dialogBox;

    /// <summary>
    /// Offset from the target that FixedUpdate keeps. Each entry point computes it as bubble
    /// position minus target position right after placing the bubble, which works out to (0, 1.5,
    /// 0).
    /// </summary>
    Vector3 delta;

    /// <summary>
    /// Transform being followed. The recycle clears it before despawning, so it is null while the
    /// bubble sits in the pool and FixedUpdate stops following.
    /// </summary>
    Transform target;

    /// <summary>
    /// Kept so that a re-init on a reused bubble can kill a pending grow tween, and so that a recycle
    /// still pending from an earlier grow is skipped. Without that, the old grow would despawn the
    /// reused bubble early.
    /// </summary>
    DG.Tweening.Tweener tw_box;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Each text helper also restores the bubble sprite, because DataReset nulls it and the bubble
    /// would otherwise show bare text.
    /// </summary>
    public void SayHi()
    {
        text.text = "Hi!";
        dialogBox.sprite = dialogBox_sprite;
    }

    public void SayHello()
    {
        text.text = "Hello";
        dialogBox.sprite = dialogBox_sprite;
    }

    public void SayBye()
    {
        text.text = "Bye!";
        dialogBox.sprite = dialogBox_sprite;
    }

    public void SayGoodBye()
    {
        text.text = "GoodBye!";
        dialogBox.sprite = dialogBox_sprite;
    }

    /// <summary>
    /// Sets only the face sprite; text and bubble background keep what DataReset left. Love below
    /// works the same way with love_sprite.
    /// </summary>
    public void Happy()
    {
        expression.sprite = happy_sprite;
    }

    public void Love()
    {
        expression.sprite = love_sprite;
    }

    public void Great()
    {
        text.text = "Great!";
        dialogBox.sprite = dialogBox_sprite;
    }

    public void Good()
    {
        text.text = "Good!";
        dialogBox.sprite = dialogBox_sprite;
    }

    public void WaitMe()
    {
        text.text = "Wait me";
        dialogBox.sprite = dialogBox_sprite;
    }

    public void Crazy()
    {
        text.text = "Crazy!";
        dialogBox.sprite = dialogBox_sprite;
    }

    public void Okey()
    {
        text.text = "Okey?";
        dialogBox.sprite = dialogBox_sprite;
    }

    /// <summary>
    /// Re-anchors the bubble every physics step so it tracks a moving target. The check uses
    /// Unity's object truth test, so a destroyed target stops the following just as a null one
    /// does.
    /// </summary>
    void FixedUpdate()
    {
        if (target)
        {
            // Example: a target at (3, 2, 0) with delta (0, 1.5, 0) puts the bubble at (3, 3.5, 0)
            // on this step.
            transform.position = delta + target.transform.position;
        }
    }

    /// <summary>
    /// In this path Love is chosen by comparing against GameRoot.Instance.player. target must be
    /// non-null because its position is read at once. Order matters: placement and delta come
    /// first, then RandomMotion clears the content, sets zero scale and fills new content, then
    /// BoxAnimation grows the bubble from that zero scale.
    /// </summary>
    public void Init(Transform target)
    {
        this.target = target;
        transform.position = target.transform.position + Vector3.up * 1.5f;
        // Stored after placement so that FixedUpdate keeps the same 1.5 unit lift while the target
        // moves.
        delta = transform.position - target.transform.position;

        RandomMotion();

        BoxAnimation();
    }

    // 由game跑男调用
    public void Init(Transform target, GameRunningMan man)
    {
        // Same steps as Init(Transform), except that the Love-or-Happy choice compares the
        // target's GamePlayer sex with man.sexType instead of the global player.
        this.target = target;
        transform.position = target.transform.position + Vector3.up * 1.5f;
        delta = transform.position - target.transform.position;

        RandomMotion(man);

        BoxAnimation();
    }

    /// <summary>
    /// 专门用于说爱你
    /// </summary>
    /// <param name="target"></param>
    public void LoveYou(Transform target)
    {
        this.target = target;
        transform.position = target.transform.position + Vector3.up * 1.5f;
        delta = transform.position - target.transform.position;

        // Old content and scale are cleared before choosing, because a reused bubble still carries
        // its last text, sprites and scale.
        DataReset();

        AnimationReset();

        // Rolls its own content: below 0.3 the love face, from 0.3 up to 0.7 the love text, 0.7
        // and above the happy face, so roughly 30, 40 and 30 percent.
        float value = UnityEngine.Random.value;
        if (value < 0.3f)
        {
            Love();
        }
        else if (value < 0.7f)
        {
            text.text = "Love You";
            // The English line is written first and is replaced only when DD.DDLang.IsCN_And_TW()
            // returns true.
            if(DD.DDLang.IsCN_And_TW())
            {
                text.text = "喜欢你!";
            }
            // Set after the text so that both language cases get the bubble background.
            dialogBox.sprite = dialogBox_sprite;
        }
        else
        {
            Happy();
        }

        // Grows from the zero scale set by AnimationReset and schedules the recycle.
        BoxAnimation();
    }

    //气泡动画
    void AnimationReset()
    {
        // Zero scale makes the next BoxAnimation grow the bubble from nothing. Without it a reused
        // bubble would start at full size and the grow would show no motion.
        transform.localScale = Vector3.zero;
    }
    void BoxAnimation()
    {
        // DOTween's Kill without arguments stops the old grow without running its OnComplete. A
        // recycle already scheduled by a finished grow is instead stopped by the tw check inside
        // the callback.
        if (tw_box != null)
        {
            tw_box.Kill();
        }
        // Local copy captured by the closure, so each scheduled recycle can tell whether its own
        // grow is still the one held in tw_box.
        DG.Tweening.Tweener tw = null;
        // Grows to scale 1 over 0.5 seconds. On completion the recycle is scheduled through
        // DD.DDDelay.DelayCall with a delay of 1, so the bubble stays up for that long after
        // growing.
        tw_box = tw = transform.DOScale(1f, 0.5f)
            .OnComplete(() =>
            {
                DD.DDDelay.DelayCall(1, () =>
                {
                    // A later Init or LoveYou has started its own grow and recycle.
                    if (tw != tw_box) return;
                    // 此处为pool回收
                    if(target != null && target.GetComponent<GameRunningMan>() != null)
                    {
                        // Clears talk on a GameRunningMan target when the bubble goes away; other
                        // targets skip this step.
                        target.GetComponent<GameRunningMan>().talk = false;
                    }
                    // Content is cleared before the pool gets the object, and target is nulled so
                    // that FixedUpdate stops moving it while it sits in the pool.
                    DataReset();
                    target = null;
                    DD.DDPool.Despawn(gameObject);
                });
            });
    }

    // 用于 gameRunning
    void RandomMotion(GameRunningMan man)
    {
        // Content picker for Init(Transform, GameRunningMan). Random.value below 0.3 takes the
        // expression branch (30 percent). Half of that, 15 percent overall, is the happy face, and
        // the other half compares sexes. The remaining 70 percent shows text from a table chosen
        // by language.
        DataReset();

        AnimationReset();

        if (UnityEngine.Random.value < 0.3f)
        {
            if (UnityEngine.Random.value < 0.5f)
            {
                Happy();
            }
            else
            {
                // Love appears when the target's GamePlayer sex differs from man.sexType, and
                // Happy when it matches. When the target has no GamePlayer, this branch sets
                // neither sprite nor text.
                GamePlayer player = target.GetComponent<GamePlayer>();
                if (player != null)
                {
                    if (player.sex != man.sexType)
                    {
                        Love();
                    }
                    else
                    {
                        Happy();
                    }
                }
            }
        }
        else
        {
            if(!DD.DDLang.IsCN_And_TW())
            {
                // Unity's integer Random.Range excludes its upper bound, so this picks 1 to 40
                // with equal odds and the default case is not reached. Each case gets 0.7 / 40 =
                // 1.75 percent overall. Cases 23 and 40 hold the same string, so that face comes
                // up twice as often.
                switch (UnityEngine.Random.Range(1, 41))
                {
                    case 1:
                        // 问候
                        SayHi();
                        break;
                    case 2:
                        SayHello();
                        break;
                    case 3:
                        SayBye();
                        break;
                    case 4:
                        SayGoodBye();
                        break;
                    case 5:
                        Good();
                        break;
                    case 6:
                        Great();
                        break;
                    case 7:
                        WaitMe();
                        break;
                    case 8:
                        Crazy();
                        break;
                    case 9:
                        Okey();
                        break;
                    case 10:
                        // Cases 10 to 22 call the helpers declared after DataReset; cases 1 to 9
                        // call the ones declared before FixedUpdate.
                        Oops();
                        break;
                    case 11:
                        Wow();
                        break;
                    case 12:
                        Eh();
                        break;
                    case 13:
                        Oh();
                        break;
                    case 14:
                        Emmmmmm();
                        break;
                    case 15:
                        Ah();
                        break;
                    case 16:
                        Nah();
                        break;
                    case 17:
                        Rawr();
                        break;
                    case 18:
                        O();
                        break;
                    case 19:
                        Well();
                        break;
                    case 20:
                        Thank();
                        break;
                    case 21:
                        NO();
                        break;
                    case 22:
                        Hmm();
                        break;
                    case 23:
                        // From this case on, text is written directly and the bubble sprite stays
                        // null until the assignment after the switch.
                        text.text = "￣ 3￣";
                        break;
                    case 24:
                        text.text = ">_<|||";
                        break;
                    case 25:
                        text.text = "^_^";
                        break;
                    case 26:
                        text.text = "^_^|||";
                        break;
                    case 27:
                        text.text = "→_→";
                        break;
                    case 28:
                        text.text = "..@_@|||||..";
                        break;
                    case 29:
                        text.text = "…(⊙_⊙;)…";
                        break;
                    case 30:
                        text.text = "⊙﹏⊙‖∣°";
                        break;
                    case 31:
                        text.text = "o_o ....";
                        break;
                    case 32:
                        text.text = "(＝^ω^＝)";
                        break;
                    case 33:
                        text.text = "-_-b";
                        break;
                    case 34:
                        text.text = "@_@!";
                        break;
                    case 35:
                        text.text = "=_=";
                        break;
                    case 36:
                        text.text = "T_T";
                        break;
                    case 37:
                        text.text = "(=^_^=)";
                        break;
                    case 38:
                        text.text = "=3=";
                        break;
                    case 39:
                        text.text = "╮（￣▽￣）╭";
                        break;
                    case 40:
                        text.text = "￣ 3￣";
                        break;
                    default:
                        break;
                }
                // Needed for cases 23 to 40, which set only text. For cases 1 to 22 it repeats
                // what the helper already did.
                dialogBox.sprite = dialogBox_sprite;
            }
            else
            {
                // Picks 1 to 44, so each case gets 0.7 / 44, about 1.6 percent overall. Cases 27
                // and 44 share a string, and no case here calls a helper.
                switch (UnityEngine.Random.Range(1, 45))
                {
                    case 1:
                        // 问候
                        text.text = "这太疯狂了!";
                        break;
                    case 2:
                        text.text = "嘿嘿!";
                        break;
                    case 3:
                        text.text = "哈哈!";
                        break;
                    case 4:
                        text.text = "嗯。。";
                        break;
                    case 5:
                        text.text = "（づ￣3￣）❤～";
                        break;
                    case 6:
                        text.text = "你跑慢点!";
                        break;
                    case 7:
                        text.text = "你悠着点!";
                        break;
                    case 8:
                        text.text = "开心就好!";
                        break;
                    case 9:
                        text.text = "别急!";
                        break;
                    case 10:
                        text.text = "别急，慢慢来。";
                        break;
                    case 11:
                        text.text = "是个高手!";
                        break;
                    case 12:
                        text.text = "你好啊!";
                        break;
                    case 13:
                        text.text = "666666";
                        break;
                    case 14:
                        text.text = "啊?";
                        break;
                    case 15:
                        text.text = "你还好吗？";
                        break;
                    case 16:
                        text.text = "呀！";
                        break;
                    case 17:
                        text.text = "什么？";
                        break;
                    case 18:
                        text.text = "呵！";
                        break;
                    case 19:
                        text.text = "加油！";
                        break;
                    case 20:
                        text.text = "不得了不得了！";
                        break;
                    case 21:
                        text.text = "。。。。";
                        break;
                    case 22:
                        text.text = "哇塞！";
                        break;
                    case 23:
                        text.text = "我很好。";
                        break;
                    case 24:
                        text.text = "啊！";
                        break;
                    case 25:
                        text.text = "没事吧？";
                        break;
                    case 26:
                        text.text = "小问题！";
                        break;
                    case 27:
                        text.text = "￣ 3￣";
                        break;
                    case 28:
                        text.text = ">_<|||";
                        break;
                    case 29:
                        text.text = "^_^";
                        break;
                    case 30:
                        text.text = "^_^|||";
                        break;
                    case 31:
                        text.text = "→_→";
                        break;
                    case 32:
                        text.text = "..@_@|||||..";
                        break;
                    case 33:
                        text.text = "…(⊙_⊙;)…";
                        break;
                    case 34:
                        text.text = "⊙﹏⊙‖∣°";
                        break;
                    case 35:
                        text.text = "o_o ....";
                        break;
                    case 36:
                        text.text = "(＝^ω^＝)";
                        break;
                    case 37:
                        text.text = "-_-b";
                        break;
                    case 38:
                        text.text = "@_@!";
                        break;
                    case 39:
                        text.text = "=_=";
                        break;
                    case 40:
                        text.text = "T_T";
                        break;
                    case 41:
                        text.text = "(=^_^=)";
                        break;
                    case 42:
                        text.text = "=3=";
                        break;
                    case 43:
                        text.text = "╮（￣▽￣）╭";
                        break;
                    case 44:
                        text.text = "￣ 3￣";
                        break;
                    default:
                        break;
                }
                // Every case in this table depends on this line, since none of them sets the
                // bubble sprite.
                dialogBox.sprite = dialogBox_sprite;
            }
            
        }
    }

    // 用于 gametypehor
    void RandomMotion()
    {
        // Content picker for Init(Transform), with the same 30/70 split and the same tables as the
        // overload above. Only the Love check differs: it compares the global player's sex with
        // the GameRunningMan on the target.
        DataReset();

        AnimationReset();

        if (UnityEngine.Random.value < 0.3f)
        {
            if (UnityEngine.Random.value < 0.5f)
            {
                Happy();
            }
            else
            {
                // With no GameRunningMan on the target this branch leaves the bubble empty.
                // Otherwise differing sexes give Love and matching ones give Happy.
                GameRunningMan man = target.GetComponent<GameRunningMan>();
                if (man != null)
                {
                    if (GameRoot.Instance.player.sex != man.sexType)
                    {
                        Love();
                    }
                    else
                    {
                        Happy();
                    }
                }
            }
            
        }
        else
        {
            if(!DD.DDLang.IsCN_And_TW())
            {
                // Same 1 to 40 table as in the overload above. An edit to one table needs the same
                // edit here, or the two modes will say different things.
                switch (UnityEngine.Random.Range(1, 41))
                {
                    case 1:
                        // 问候
                        SayHi();
                        break;
                    case 2:
                        SayHello();
                        break;
                    case 3:
                        SayBye();
                        break;
                    case 4:
                        SayGoodBye();
                        break;
                    case 5:
                        Good();
                        break;
                    case 6:
                        Great();
                        break;
                    case 7:
                        WaitMe();
                        break;
                    case 8:
                        Crazy();
                        break;
                    case 9:
                        Okey();
                        break;
                    case 10:
                        Oops();
                        break;
                    case 11:
                        Wow();
                        break;
                    case 12:
                        Eh();
                        break;
                    case 13:
                        Oh();
                        break;
                    case 14:
                        Emmmmmm();
                        break;
                    case 15:
                        Ah();
                        break;
                    case 16:
                        Nah();
                        break;
                    case 17:
                        Rawr();
                        break;
                    case 18:
                        O();
                        break;
                    case 19:
                        Well();
                        break;
                    case 20:
                        Thank();
                        break;
                    case 21:
                        NO();
                        break;
                    case 22:
                        Hmm();
                        break;
                    case 23:
                        text.text = "￣ 3￣";
                        break;
                    case 24:
                        text.text = ">_<|||";
                        break;
                    case 25:
                        text.text = "^_^";
                        break;
                    case 26:
                        text.text = "^_^|||";
                        break;
                    case 27:
                        text.text = "→_→";
                        break;
                    case 28:
                        text.text = "..@_@|||||..";
                        break;
                    case 29:
                        text.text = "…(⊙_⊙;)…";
                        break;
                    case 30:
                        text.text = "⊙﹏⊙‖∣°";
                        break;
                    case 31:
                        text.text = "o_o ....";
                        break;
                    case 32:
                        text.text = "(＝^ω^＝)";
                        break;
                    case 33:
                        text.text = "-_-b";
                        break;
                    case 34:
                        text.text = "@_@!";
                        break;
                    case 35:
                        text.text = "=_=";
                        break;
                    case 36:
                        text.text = "T_T";
                        break;
                    case 37:
                        text.text = "(=^_^=)";
                        break;
                    case 38:
                        text.text = "=3=";
                        break;
                    case 39:
                        text.text = "╮（￣▽￣）╭";
                        break;
                    case 40:
                        text.text = "￣ 3￣";
                        break;
                    default:
                        break;
                }
                dialogBox.sprite = dialogBox_sprite;
            }
            else
            {
                // Same 1 to 44 table as in the overload above, duplicated in the same way.
                switch (UnityEngine.Random.Range(1, 45))
                {
                    case 1:
                        // 问候
                        text.text = "这太疯狂了!";
                        break;
                    case 2:
                        text.text = "嘿嘿!";
                        break;
                    case 3:
                        text.text = "哈哈!";
                        break;
                    case 4:
                        text.text = "嗯。。";
                        break;
                    case 5:
                        text.text = "（づ￣3￣）❤～";
                        break;
                    case 6:
                        text.text = "你跑慢点!";
                        break;
                    case 7:
                        text.text = "你悠着点!";
                        break;
                    case 8:
                        text.text = "开心就好!";
                        break;
                    case 9:
                        text.text = "别急!";
                        break;
                    case 10:
                        text.text = "别急，慢慢来。";
                        break;
                    case 11:
                        text.text = "是个高手!";
                        break;
                    case 12:
                        text.text = "你好啊!";
                        break;
                    case 13:
                        text.text = "666666";
                        break;
                    case 14:
                        text.text = "啊?";
                        break;
                    case 15:
                        text.text = "你还好吗？";
                        break;
                    case 16:
                        text.text = "呀！";
                        break;
                    case 17:
                        text.text = "什么？";
                        break;
                    case 18:
                        text.text = "呵！";
                        break;
                    case 19:
                        text.text = "加油！";
                        break;
                    case 20:
                        text.text = "不得了不得了！";
                        break;
                    case 21:
                        text.text = "。。。。";
                        break;
                    case 22:
                        text.text = "哇塞！";
                        break;
                    case 23:
                        text.text = "我很好。";
                        break;
                    case 24:
                        text.text = "啊！";
                        break;
                    case 25:
                        text.text = "没事吧？";
                        break;
                    case 26:
                        text.text = "小问题！";
                        break;
                    case 27:
                        text.text = "￣ 3￣";
                        break;
                    case 28:
                        text.text = ">_<|||";
                        break;
                    case 29:
                        text.text = "^_^";
                        break;
                    case 30:
                        text.text = "^_^|||";
                        break;
                    case 31:
                        text.text = "→_→";
                        break;
                    case 32:
                        text.text = "..@_@|||||..";
                        break;
                    case 33:
                        text.text = "…(⊙_⊙;)…";
                        break;
                    case 34:
                        text.text = "⊙﹏⊙‖∣°";
                        break;
                    case 35:
                        text.text = "o_o ....";
                        break;
                    case 36:
                        text.text = "(＝^ω^＝)";
                        break;
                    case 37:
                        text.text = "-_-b";
                        break;
                    case 38:
                        text.text = "@_@!";
                        break;
                    case 39:
                        text.text = "=_=";
                        break;
                    case 40:
                        text.text = "T_T";
                        break;
                    case 41:
                        text.text = "(=^_^=)";
                        break;
                    case 42:
                        text.text = "=3=";
                        break;
                    case 43:
                        text.text = "╮（￣▽￣）╭";
                        break;
                    case 44:
                        text.text = "￣ 3￣";
                        break;
                    default:
                        break;
                }
                dialogBox.sprite = dialogBox_sprite;
            }
        }
    }

    /// <summary>
    /// Blanks the text and both sprites, which leaves an invisible bubble. It runs before each
    /// content pick and again in the recycle, so a bubble taken from the pool starts with no
    /// leftover text or face.
    /// </summary>
    public void DataReset()
    {
        text.text = string.Empty;
        expression.sprite = null;
        dialogBox.sprite = null;
    }

    /// <summary>
    /// Oops through NO are picked by cases 10 to 22 of the non-IsCN_And_TW tables in both
    /// RandomMotion overloads, each at 1.75 percent overall.
    /// </summary>
    public void Oops()
    {
        text.text = "Oops!";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Wow()
    {
        text.text = "Wow!";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Eh()
    {
        text.text = "Eh!";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Oh()
    {
        text.text = "Oh!";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Emmmmmm()
    {
        text.text = "Emmmmm...";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Hmm()
    {
        text.text = "Hmm";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Ah()
    {
        text.text = "Ah!";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Nah()
    {
        text.text = "Nah";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Rawr()
    {
        text.text = "Rawr..";
        dialogBox.sprite = dialogBox_sprite;
    }
    /// <summary>
    /// Case 18 in the non-IsCN_And_TW tables.
    /// </summary>
    public void O()
    {
        text.text = "O...";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Well()
    {
        text.text = "Well.";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void Thank()
    {
        text.text = "Thank!";
        dialogBox.sprite = dialogBox_sprite;
    }
    public void NO()
    {
        // Case 21 in both non-IsCN_And_TW tables.
        text.text = "no no no!";
        dialogBox.sprite = dialogBox_sprite;
    }
}
