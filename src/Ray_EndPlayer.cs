/*
 * While the player is in state_ReachEnd, casts a 0.6-unit forward ray against layer 11 to reach
 * the EndCharter and plays one of two endings. A 70% roll gives the good ending: win effects, one
 * of two firework variants, both characters recolored to a third color, end motions, and a burst
 * between them. Otherwise the end character refuses and, after 1s, walks to a door spawned two
 * units past it on the player's running side. The getTarget latch stops the ending from replaying
 * while the ray keeps hitting. Each path clears it and shows the success UI 3s after its last
 * timed step.
 */
using UnityEngine;
using DG.Tweening;
using DD;
using System.Collections.Generic;

public class Ray_EndPlayer : MonoBehaviour
{
    GamePlayer player;
    /// <summary>
    /// Set on the first hit and cleared only inside the delayed callbacks.
    /// </summary>
    bool getTarget;
    RaycastHit hit_EndPlayer;
    Ray ray_EndPlayer;
    bool result_endPlayer;

    void Awake()
    {
        player = GetComponent<GamePlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!player.raySwitch)
        {
            return;
        }
        if (player.curState==PlayerState.state_ReachEnd)
        {
            ray_EndPlayer = new Ray(transform.position + player.rayHigh * Vector3.up, player.forward);
            result_endPlayer = Physics.Raycast(ray_EndPlayer, out hit_EndPlayer, 0.6f, 1 << 11);
            if (result_endPlayer && !getTarget)
            {
                // The layer 11 collider itself must carry the EndCharter component.
                EndCharter endCharter = hit_EndPlayer.transform.GetComponent<EndCharter>();
                getTarget = true;
                // A single roll decides the ending: values below 0.7 take the good branch.
                float temp = Random.value;
                player.SayLoveYou();
                DDPool.StopMusic();
                if (temp < 0.7f)
                {
                    GameRoot.Instance.good_ending = true;
                    GamePool.SpawnWin(this);
                    ParticleSystem ps;
                    // Below 0.3, sound 1 plays with color stars and a firework tilted -51° at the
                    // floor; otherwise sound 2 plays, sound 4 follows 0.5s later, and a pooled
                    // firework is placed 10 units below the floor.
                    if (Random.value<0.3f)
                    {
                        GamePool.Spawn放烟花声音1(this);
                        GamePool.Spawn_ColorStars(this).transform.position = player.curGameFloor.transform.position;
                        ps = GamePool.Spawn_Firework(this);
                        ps.transform.position = player.curGameFloor.transform.position;
                        ps.transform.rotation = Quaternion.Euler(new Vector3(-51f, 0, 0));
                    }
                    else
                    {
                        GamePool.Spawn放烟花声音2(this);
                        DDDelay.DelayCall(0.5f, delegate { GamePool.Spawn放烟花声音4(this); });
                        ps = GamePool.Spawn_Firework1_7(this);
                        ps.transform.position = player.curGameFloor.transform.position-Vector3.up*10;
                        // Substring(0, 9) needs a name of at least nine characters; a "firework1"
                        // prefix raises the effect to 2 units below the floor instead of 10.
                        string str = ps.name.Substring(0, 9);
                        if (str == "firework1")
                        {
                            ps.transform.position = player.curGameFloor.transform.position - Vector3.up * 2;
                        }
                        ps.transform.rotation = Quaternion.Euler(new Vector3(-90f, 0, 0));
                        ps.transform.localScale = Vector3.one * 2;
                    }
                    // The shared new color comes from colorArr with both characters' current
                    // colors removed, so it differs from each of them.
                    Color endCharterColor = GetOtherColor(endCharter.curColor);
                    player.ChangeColor(endCharterColor);
                    endCharter.ChangeColor(endCharterColor, 1);

                    player.EndMotion();
                    endCharter.EndMotion();

                    // Example: player x=2 and end character x=4 place the burst at x=3, at the
                    // player's y and z=0.
                    float x = (transform.position.x + endCharter.transform.position.x)*0.5f;
                    float y = (transform.position.y);
                    float z = 0;
                    ParticleSystem psBoom = GamePool.Spawn_LoveBoom(this);
                    psBoom.transform.position = new Vector3(x, y, z);
                    psBoom.transform.rotation = Quaternion.Euler(new Vector3(-90f, 0, 0));
                    // Both endings show the same success UI; good_ending is what tells them apart.
                    DDDelay.DelayCall(3f, delegate { getTarget = false; UIRoot.Instance.ShowSuccessUI(); });

                }
                else
                {
                    GameRoot.Instance.good_ending = false;
                    GamePool.SpawnSadbg(this);
                    player.EndMotion();
                    endCharter.SayNo();
                    DDDelay.DelayCall(1f,delegate 
                    {
                        ParticleSystem go = GamePool.Spawn_SentDoor(this);
                        Vector3 pos = Vector3.zero;
                        // If CurDir is neither direction, pos stays zero and the door keeps its
                        // spawn position.
                        if (player.CurDir == PlayerDir.TOTHELEFT)
                        {
                            pos = endCharter.transform.position + Vector3.left * 2;
                            // The door sits one unit above the spot the end character walks to.
                            go.transform.position = endCharter.transform.position + Vector3.left*2+Vector3.up;
                        }
                        else if (player.CurDir == PlayerDir.TOTHERIGHT)
                        {
                            pos = endCharter.transform.position + Vector3.right * 2;
                            go.transform.position = endCharter.transform.position + Vector3.right * 2+Vector3.up;
                        }
                        endCharter.TurnDirAndMoveto(pos);
                        // In total the sad path waits 1s + 3s = 4s before the UI appears.
                        DDDelay.DelayCall(3f, delegate { getTarget = false; UIRoot.Instance.ShowSuccessUI(); });
                    });
                }
            }
        }
    }

    /// <summary>
    /// Copies colorArr into a list, removes the player's color and the given one, and picks
    /// uniformly from what is left. Example: with four colors, two are removed and Random.Range(0,
    /// 2) yields index 0 or 1. At least one color must remain after the removals.
    /// </summary>
    Color GetOtherColor(Color other)
    {
        Color[] temp = GameRoot.Instance.colorArr;
        List<Color> listtemp = new List<Color>();
        for (int i = 0; i < temp.Length; i++)
        {
            listtemp.Add(temp[i]);
        }
        // List.Remove drops only the first equal entry and ignores absent colors, so duplicates in
        // colorArr can survive.
        listtemp.Remove(player.curColor);
        listtemp.Remove(other);
        int tempCount = listtemp.Count;
        int chosenIndex = Random.Range(0, tempCount);
        return listtemp[chosenIndex];
    }
}
