/*
 * Sets up a randomly chosen sky background. GameBg picks one of five sprites at Start and shows
 * the matching BGCloudAndStar group, which starts its BGCloud drifting. BGCloud runs one endless
 * coroutine per child sprite, each built from chained DOTween moves, while each BGStar fades in
 * and out on its own loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class BGCloud : MonoBehaviour
{
    SpriteRenderer[] child;
    /// <summary>
    /// One slot per child renderer, so BgCloudMove can stop a cloud's earlier loop.
    /// </summary>
    Coroutine[] corArr;
    float bottom = 2;
    float top = 8;
    float left = -4;
    float right = 4;

    float minTime=15;
    float maxTime=30;

    private void Awake()
    {
        child = transform.GetComponentsInChildren<SpriteRenderer>();
        corArr = new Coroutine[child.Length];
    }

    // Use this for initialization
    void Start()
    {

    }

    IEnumerator LoopAnimation(Transform c)
    {
        // Starts at a random point in the box x -4 to 4, y 2 to 8, then heads first to the farther
        // edge: a cloud placed at x -1 moves to 4, then back to -4.
        c.localPosition = new Vector3(Random.Range(left, right), Random.Range(bottom, top), 0);
        if (c.localPosition.x < 0)
        {
            while (true)
            {
                // Each leg takes a random 15 to 30 seconds whatever its length, so speed varies
                // from leg to leg; WaitForCompletion holds the coroutine until the tween ends.
                yield return c.DOLocalMoveX(right, Random.Range(minTime, maxTime)).WaitForCompletion();
                yield return c.DOLocalMoveX(left, Random.Range(minTime, maxTime)).WaitForCompletion();
            }
        }
        else
        {
            while (true)
            {
                yield return c.DOLocalMoveX(left, Random.Range(minTime, maxTime)).WaitForCompletion();
                yield return c.DOLocalMoveX(right, Random.Range(minTime, maxTime)).WaitForCompletion();
            }
        }

    }

    public void BgCloudMove()
    {
        for (int i = 0; i < child.Length; i++)
        {
            // Stops the previous loop and its move first, so calling this again does not run two
            // loops for the same cloud.
            if (corArr[i] != null)
            {
                StopCoroutine(corArr[i]);
            }
            child[i].transform.DOKill();
            corArr[i] = StartCoroutine(LoopAnimation(child[i].transform));
        }
    }
}
public class BGCloudAndStar : MonoBehaviour
{
    BGCloud cloud;
    private void Awake()
    {
        cloud = GetComponentInChildren<BGCloud>();
    }
    public void Init()
    {
        // Does nothing when Awake found no BGCloud child.
        if(cloud)
        cloud.BgCloudMove();
    }
}
public class BGStar :MonoBehaviour
{
    void Start()
    {
        SpriteRenderer childGraphic = GetComponent<SpriteRenderer>();
        // A loop count of -1 with Yoyo repeats forever, fading alpha to 0 and back. The random 3
        // to 5 second duration per star keeps the stars out of step.
        childGraphic.DOFade(0.0f, Random.Range(3f, 5f)).SetLoops(-1, LoopType.Yoyo);
    }
}


public class GameBg : MonoBehaviour {
    public Sprite[] arr;
    public SpriteRenderer render;
    public BGCloudAndStar bg1;
    public BGCloudAndStar bg2;
    public BGCloudAndStar bg3;
    public BGCloudAndStar bg4;
    public BGCloudAndStar bg5;
    // Use this for initialization
    void Start () {
        Init();
	}
    private void Init()
    {
        render = GetComponent<SpriteRenderer>();

        Rand_BG_Cloud_Star();
    }
    public void RandBG()
    {
    }
    public void Rand_BG_Cloud_Star()
    {
        // The integer overload of Random.Range excludes 5, giving 0 to 4, so arr needs at least
        // five sprites, one for each group bg1 to bg5.
        int index = Random.Range(0, 5);
        render.sprite = arr[index];
        if(index==0)
        {
            // The chosen group is activated before Init, so its Awake has already looked up the
            // BGCloud and its coroutines can start on an active object.
            bg1.gameObject.SetActive(true);
            bg2.gameObject.SetActive(false);
            bg3.gameObject.SetActive(false);
            bg4.gameObject.SetActive(false);
            bg5.gameObject.SetActive(false);
            bg1.Init();
        }
        else if(index==1)
        {
            bg1.gameObject.SetActive(false);
            bg2.gameObject.SetActive(true);
            bg3.gameObject.SetActive(false);
            bg4.gameObject.SetActive(false);
            bg5.gameObject.SetActive(false);
            bg2.Init();
        }
        else  if (index == 2)
        {
            bg1.gameObject.SetActive(false);
            bg2.gameObject.SetActive(false);
            bg3.gameObject.SetActive(true);
            bg4.gameObject.SetActive(false);
            bg5.gameObject.SetActive(false);
            bg3.Init();
        }
        else  if (index == 3)
        {
            bg1.gameObject.SetActive(false);
            bg2.gameObject.SetActive(false);
            bg3.gameObject.SetActive(false);
            bg4.gameObject.SetActive(true);
            bg5.gameObject.SetActive(false);
            bg4.Init();
        }
        else
        {
            bg1.gameObject.SetActive(false);
            bg2.gameObject.SetActive(false);
            bg3.gameObject.SetActive(false);
            bg4.gameObject.SetActive(false);
            bg5.gameObject.SetActive(true);
            bg5.Init();
        }

      
    }

}
