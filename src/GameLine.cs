/*
 * Draws a two-point line between a player and a running man, and each frame it follows both of
 * them. Once they are more than one unit apart, it fades the line to transparent over a second,
 * clears its state and returns it to the pool. SetTargetAB must be called to start it, and
 * DataReset readies it for the next use.
 */
using DD;
using DG.Tweening;
using UnityEngine;

public class GameLine : MonoBehaviour
{
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public Material mat4;
    
    GamePlayer player;
    GameRunningMan gameMan;
    LineRenderer line;

    Color startColor;
    Color endColor;
    bool start;
    bool end;
    Color fade;
    private void Awake()
    {
        line = GetComponent<LineRenderer>();
        fade = new Color(0, 0, 0, 0);
    }
    private void Start()
    {
        
    }

    void RandMat()
    {
        // Random.value lies in 0..1, so 0.5 picks mat2; each of the three materials is chosen
        // about a third of the time.
        var ran = Random.value;
        if (ran<0.33f)
        {
            line.material= mat1;
        }
        else if (ran < 0.66f)
        {
            line.material = mat2;
        }
        else
        {
            line.material = mat3;
        }
    }
    void Update()
    {
        if (start)
        {
            line.SetPosition(0, player.transform.position +Vector3.up*0.5f);
            line.SetPosition(1, gameMan.transform.position + Vector3.up * 0.5f);

            // The end flag keeps a second fade tween from starting while the first one is still
            // running.
            if (Vector3.Distance(player.transform.position,gameMan.transform.position)>1 &&!end)
            {
                end = true;
                line.DOColor(new Color2(startColor, endColor),new Color2(fade, fade), 1f).OnComplete(()=> {
                    start = false;
                    DataReset();
                    GamePool.Despawn(this.gameObject);
                });
            }
        }
    }

    void DataReset()
    {
            start = false;
            end = false;
            player = null;
            gameMan = null;
            line.positionCount = 0;

        // Alpha is set back to 1 because the fade tween left both colors transparent; SetTargetAB
        // sets fresh colors when the line is reused.
        var col = line.endColor;
        line.endColor = new Color(col.r, col.g, col.b, 1);
        line.startColor = new Color(col.r, col.g, col.b, 1);
    }

    public void SetTargetAB(GamePlayer a,GameRunningMan b)
    {
        RandMat();
        line.positionCount = 2;
        player = a;
        gameMan = b;
        startColor = a.curColor;
        endColor = b.curColor;
        line.startColor = startColor;
        line.endColor = endColor;
        start = true;
    }
}
