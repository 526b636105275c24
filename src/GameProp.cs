/*
 * Drives a sphere prop that comes in linked pairs and steps upward on request. CreatLeft_Sphere or
 * CreatRight_Sphere instantiates a model as a child, finds its Sphere and JianTou parts, tints
 * every child mesh by the current map style and starts JianTou sliding back and forth. AllMoveTo
 * picks the rise rule from the player's current region: a fixed step of 6 for Size1_13, otherwise
 * a step measured from the partner's height and capped at 16. Each rise shrinks the parts, moves
 * the prop while they are hidden and grows them back.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class GameProp : MonoBehaviour
{
    public PropType type;

    public GameProp other;          // 成对出现实现魔幻效果

    public Transform sphere;
    public Transform jianTou;
    // Use this for initialization

    void Awake()
    {

    }

    void Start()
    {

    }

    public void SetParentPos(Transform parent, Vector3 pos)
    {
        // The parent is set first so that the following localPosition is measured in the new
        // parent's space.
        transform.parent = parent;
        transform.localPosition = pos;
    }

    public void SetOther(GameProp gp)
    {
        other = gp;
    }

    // 升降动画
    void MoveAnimation(Vector3 pos)
    {
        // Sphere and JianTou shrink together over 0.25 seconds. The position jump happens in the
        // sphere's callback while it is at zero scale, and both grow back over 0.25, so a move
        // takes about 0.5 seconds and shows no sliding.
        sphere.DOScale(0, 0.25f)
            .OnComplete(() =>
            {
                transform.localPosition = pos;
                sphere.DOScale(1, 0.25f);
            });

        jianTou.DOScale(0, 0.25f)
            .OnComplete(() =>
            {
                jianTou.DOScale(1, 0.25f);
            });
    }

    public void MoveTo_Size1_13()
    {
        // Rule for region Size1_13: a step of 6 until the prop is at 14 or above. For example, 2
        // goes to 8, then 14, then stops, while a prop at 10 still moves to 16.
        if (transform.localPosition.y >= 14)
        {
            return;
        }

        Vector3 target = transform.localPosition + Vector3.up * 6;

        MoveAnimation(target);
    }

    public void AllMoveTo()
    {
        if (GameRoot.Instance.player.curGameregion.name == "Size1_13")
        {
            MoveTo_Size1_13();
        }
        else
        {
            MoveTo();
        }
    }

    public void MoveTo()
    {
        // 第十六层 不允许运动
        if (transform.localPosition.y >= 16)
        {
            return;
        }

        // 根据另外一个球的位置 来进行移动
        if (other.transform.localPosition.y > transform.localPosition.y)
        {
            // other must be set through SetOther first, since its height is read here. With a
            // higher partner the prop lands 2 or 4 above it at even odds, falling back to smaller
            // lifts and finally a clamp at 16. For a partner at 15.5, +2 gives 17.5, +1 gives
            // 16.5, and the clamp gives 16.
            if (UnityEngine.Random.value < 0.5)
            {
                Vector3 target = new Vector3(transform.localPosition.x, other.transform.localPosition.y, transform.localPosition.z) + Vector3.up * 2;
                if(target.y > 16)
                {
                    target = new Vector3(transform.localPosition.x, other.transform.localPosition.y, transform.localPosition.z) + Vector3.up;
                }
                if(target.y > 16)
                {
                    target = new Vector3(transform.localPosition.x, 16, transform.localPosition.z);
                }
                MoveAnimation(target);
            }
            else
            {
                Vector3 target = new Vector3(transform.localPosition.x, other.transform.localPosition.y, transform.localPosition.z) + Vector3.up * 4;
                if (target.y > 16)
                {
                    target = new Vector3(transform.localPosition.x, other.transform.localPosition.y, transform.localPosition.z) + Vector3.up * 2;
                }
                if (target.y > 16)
                {
                    target = new Vector3(transform.localPosition.x, other.transform.localPosition.y, transform.localPosition.z) + Vector3.up;
                }
                if (target.y > 16)
                {
                    target = new Vector3(transform.localPosition.x, 16, transform.localPosition.z);
                }
                MoveAnimation(target);
            }
        }
        else
        {
            // 玩家高一些
            if (UnityEngine.Random.value < 0.5)
            {
                Vector3 target = transform.localPosition + Vector3.up * 2;
                if (target.y > 16)
                {
                    target = transform.localPosition + Vector3.up;
                }
                if (target.y > 16)
                {
                    target = new Vector3(transform.localPosition.x, 16, transform.localPosition.z);
                }
                MoveAnimation(target);
            }
            else
            {
                // Otherwise the lift is measured from the prop's own height. From 10 it reaches
                // 14, while from 15 it tries 19, then 17, and lands on 16 through the one-step
                // fallback.
                Vector3 target = transform.localPosition + Vector3.up * 4;
                if (target.y > 16)
                {
                    target = transform.localPosition + Vector3.up * 2;
                }
                if (target.y > 16)
                {
                    target = transform.localPosition + Vector3.up;
                }
                if (target.y > 16)
                {
                    target = new Vector3(transform.localPosition.x, 16, transform.localPosition.z);
                }
                MoveAnimation(target);
            }
        }
    }

    public void CreatLeft_Sphere()
    {
        var model = Instantiate(GameRoot.Instance.gameProp_left_sphere, transform);
        type = PropType.Left_Sphere;
        sphere = model.transform.Find("Sphere");
        jianTou = model.transform.Find("JianTou");
        // 根据那一关选择颜色
        SetColor();

        // Loops forever, sliding JianTou to local x 1 over 1 second and back. The right sphere
        // mirrors this toward -1.
        jianTou.DOLocalMoveX(1, 1).SetLoops(-1, LoopType.Yoyo);
    }

    public void CreatRight_Sphere()
    {
        var model = Instantiate(GameRoot.Instance.gameProp_right_sphere, transform);
        type = PropType.Right_Sphere;
        sphere = model.transform.Find("Sphere");
        jianTou = model.transform.Find("JianTou");
        // 根据那一关选择颜色
        SetColor();

        jianTou.DOLocalMoveX(-1, 1).SetLoops(-1, LoopType.Yoyo);
    }

    void SetColor()
    {
        // Collects the renderers of the whole prop, so the newly created model is tinted too.
        // Style1 uses styleColor[0], Style2 uses styleColor[1], and any other style uses
        // styleColor[2].
        var mrs = GetComponentsInChildren<MeshRenderer>();
        Color color = Color.white;
        if(GameRoot.Instance.curStyle == MapStyleType.Style1)
        {
            color = GameRoot.Instance.styleColor[0];
        }
        else if(GameRoot.Instance.curStyle == MapStyleType.Style2)
        {
            color = GameRoot.Instance.styleColor[1];
        }
        else
        {
            color = GameRoot.Instance.styleColor[2];
        }
        for (int i = 0; i < mrs.Length; i++)
        {
            mrs[i].material.color = color;
        }
    }
}
