/*
 * Each frame casts a 0.5-unit forward ray from 0.1 above the player against layer 16 for a
 * GameRunningMan and reacts by type. getTarget with a 2s delayed reset limits reactions to one per
 * 2s. Dialog-box men, jump-sack men that cannot hand over a sack, plane men too near the map's
 * end, and close men all play a random motion, recolor the player, and show a dialog. A jump-sack
 * man hands over its sack to a running player and pauses both characters for an icon animation. A
 * plane man flies a running player toward the region two numbers ahead.
 */
using UnityEngine;
using DD;
using DG.Tweening;

public class Ray_RunningMan : MonoBehaviour
{
    GamePlayer player;
    bool getTarget;
    Ray ray_RunningMan;
    RaycastHit hit_RunningMan;
    bool result_RunningMan;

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
        ray_RunningMan = new Ray(transform.position + Vector3.up * 0.1f, player.forward);
        result_RunningMan = Physics.Raycast(ray_RunningMan, out hit_RunningMan, 0.5f, 1 << 16);
        if (result_RunningMan && !getTarget)
        {
            // The cooldown starts before the component check, so a layer 16 hit without
            // GameRunningMan also blocks reactions for 2s.
            getTarget = true;
            DDDelay.DelayCall(2f, delegate { getTarget = false; });
            GameRunningMan man=hit_RunningMan.transform.gameObject.GetComponent<GameRunningMan>();
            if (man != null)
            {
                if (man.type == RunningManType.DIALOG_BOX)
                {
                    man.RandomMotion();
                    player.ChangeColor(man);
                    player.ShowDialogBox(man);
                }
                else if (man.type == RunningManType.JUMP_SACK && !GameRoot.Instance.player.canUseJumpSack && player.curState == PlayerState.state_Run && man.haveJumpSack)
                {
                    GameRoot.Instance.player.canUseJumpSack = true;//拿跳楼机
                    man.haveJumpSack = false;
                    GamePool.SpawnGetJumpSack(this);
                    player.StopMove();
                    man.StopMove();

                    // The icon pops to 0.6 over 0.5s and settles at 0.5 over 0.75s while turning
                    // once in 1.5s, then moves and shrinks to zero in 0.25s. Only after that,
                    // about 1.5s in, is the icon despawned, the man recovered and the player
                    // running again.
                    GameObject go = GamePool.SpawnUIJumpsack(this);
                    go.transform.localScale = Vector3.zero;
                    go.transform.DORotate(Vector3.up * 360, 1.5f, RotateMode.FastBeyond360);
                    go.transform.DOScale(0.6f, 0.5f).SetEase(Ease.OutBack, 3).OnComplete(delegate
                    {
                        go.transform.DOScale(0.5f, 0.75f).SetEase(Ease.OutBack, 4).OnComplete(delegate
                        {
                            // The player's world position becomes viewport x,y, which
                            // DDPositionAt.getPositionAt turns into the icon's local move target.
                            Vector3 temp = GameRoot.Instance.gameCam.cam.WorldToViewportPoint(player.transform.position);
                            temp = DDPositionAt.getPositionAt(temp.x, temp.y, true);
                            go.transform.DOLocalMove(temp, 0.25f, false);
                            go.transform.DOScale(0f, 0.25f).OnComplete(delegate
                            {
                                GamePool.Despawn(go);
                                man.RecoverState();
                                player.Run();
                            });
                        });
                    });
                    
                }
                else if (man.type == RunningManType.JUMP_SACK)
                {
                    man.RandomMotion();
                    player.ChangeColor(man);
                    player.ShowDialogBox(man);
                }
                else if (man.type == RunningManType.PLANE && player.curState == PlayerState.state_Run)
                {
                    GamePool.SpawnGetPlane(this);
                    int tempNumber = player.curRegionNumber;
                    GameMap gameMap = GameRoot.Instance.gameMap;
                    // At least three regions must remain. Example: with endNumber 10, region 7
                    // flies to region 9, while region 8 gets the dialog instead.
                    if (tempNumber <= gameMap.endNumber - 3)
                    {
                        GameRoot.Instance.CurGameState = GameState.DoingSomething;
                        tempNumber+=2;
                        Vector3 targetPos = Vector3.zero;
                        // The target is the last floor of the region numbered tempNumber, and only
                        // if it lies above the player; otherwise targetPos stays at zero.
                        for (int i = 0; i < gameMap.arr_Child.Length; i++)
                        {
                            GameRegion gameRegion = gameMap.arr_Child[i];
                            if (gameRegion.number == tempNumber)
                            {
                                GameFloor gameFloor = gameRegion.arr_Child[gameRegion.arr_Child.Length - 1];
                                if (gameFloor.transform.position.y>transform.position.y)
                                {
                                    targetPos = gameFloor.transform.position;
                                    // Moves the target 5 units toward -z, the same z offset the
                                    // plane is spawned at relative to the player.
                                    targetPos += new Vector3(0,0,-5);
                                    break;
                                }
                            }
                        }
                        // The player is hidden and set to state_PlaneFly right away, but SetTarget
                        // and the camera switch wait for the 1s pop-in tween.
                        player.curState = PlayerState.state_PlaneFly;
                        ParticleSystem ps = GamePool.Spawn_PlaneSmoke(this);
                        ps.transform.position = player.transform.position + Vector3.up;
                        player.model.SetActive(false);
                        player.ps.gameObject.SetActive(false);
                        // The plane is created with Instantiate, not taken from GamePool.
                        GamePlane plane = Object.Instantiate(GameRoot.Instance.plane_prefab);
                        plane.transform.position = player.transform.position + new Vector3(0, 1, -5);
                        GamePool.SpawnUsePlane(this);
                        plane.transform.localScale = Vector3.zero;
                        plane.transform.DOScale(1f, 1f).SetEase(Ease.OutBack, 3).OnComplete(delegate 
                        { 
                            plane.SetTarget(targetPos);
                            GameRoot.Instance.gameCam.FollowPlane(plane.transform);
                        });
                    }
                    else
                    {
                        man.RandomMotion();
                        player.ChangeColor(man);
                        player.ShowDialogBox(man);
                    }

                }
                else if (man.type == RunningManType.CLOSE)
                {
                    // A CLOSE man changes the current region's floors first, then reacts like a
                    // dialog man.
                    player.curGameregion.CloseFloorAndShowFloor();
                    man.RandomMotion();
                    player.ChangeColor(man);
                    player.ShowDialogBox(man);
                }
            }
        }
    }
}
