/*
 * Wraps DDPool with one method per pooled block, object, effect and sound, each tied to a fixed
 * Resources path. Block, object and effect spawners return the new or reused instance, or a
 * component looked up on it. The two UI spawners parent theirs under UIRoot's canvas. Sound
 * methods create no object at all; they pass a Sounds/ path to DDPool.PlayAudio. Instances come
 * back through Despawn so that a later spawn of the same path can reuse them, and every path must
 * match a template that Resources can load.
 */
using DD;
using UnityEngine;

/// <summary>
/// The game's pool front. Each spawner gives an active instance of its pooled prefab and each sound
/// spawner plays its sound effect, all through DDPool; every method takes its caller.
/// </summary>
public static class GamePool
{
    /// <summary>
    /// DDPool reuses the last instance freed for this path, reparenting and reactivating it, or
    /// else instantiates the loaded template; a null parent leaves it at the scene root.
    /// </summary>
    static GameObject Spawn(string path, Transform parent = null)
    {
        return DDPool.Spawn(path, parent);
    }

    /// <summary>
    /// Prints the path as a sound line only while the audio setting is on.
    /// </summary>
    static void Play(string path)
    {
        DDPool.PlayAudio(path);
    }

    /// <summary>
    /// DDPool ignores objects it did not spawn and objects already inactive, so despawning twice
    /// never queues the same instance twice.
    /// </summary>
    public static void Despawn(GameObject go)
    {
        DDPool.Despawn(go);
    }

    public static void Despawn(Component c)
    {
        DDPool.Despawn(c);
    }

    #region 地图块
    /// <summary>
    /// These six paths are the block templates that the scene builder registers under Prefabs/ with
    /// their ItemShape type, layer and collider.
    /// </summary>
    public static GameObject SpawnBottom(MonoBehaviour caller) { return Spawn("Prefabs/Bottom"); }
    public static GameObject SpawnBottomDisappear(MonoBehaviour caller) { return Spawn("Prefabs/Bottom_Disappear"); }
    public static GameObject SpawnLeft(MonoBehaviour caller) { return Spawn("Prefabs/Left"); }
    public static GameObject SpawnLeftDisappear(MonoBehaviour caller) { return Spawn("Prefabs/Left_Disappear"); }
    public static GameObject SpawnRight(MonoBehaviour caller) { return Spawn("Prefabs/Right"); }
    public static GameObject SpawnRightDisappear(MonoBehaviour caller) { return Spawn("Prefabs/Right_Disappear"); }
    #endregion

    #region 物体
    /// <summary>
    /// The component lookup assumes the template carries that component; the coin, dialog box and
    /// line templates each add theirs at build time.
    /// </summary>
    public static GameCoin SpawnGameCoin(MonoBehaviour caller) { return Spawn("Prefabs/GameCoin").GetComponent<GameCoin>(); }
    public static GameDialogBox SpawnGameDialogBox(MonoBehaviour caller) { return Spawn("Prefabs/GameDialogBox").GetComponent<GameDialogBox>(); }
    public static GameLine SpawnGameLine(MonoBehaviour caller) { return Spawn("Prefabs/GameLine").GetComponent<GameLine>(); }
    /// <summary>
    /// Parented under UIRoot.Instance.canvas, so UIRoot must already exist; a reused instance is
    /// reparented there with its local values kept.
    /// </summary>
    public static GameObject SpawnUICoin(MonoBehaviour caller) { return Spawn("UI/UICoin", UIRoot.Instance.canvas); }
    public static GameObject SpawnUIJumpsack(MonoBehaviour caller) { return Spawn("UI/UIJumpsack", UIRoot.Instance.canvas); }
    #endregion

    #region 特效
    /// <summary>
    /// Effects are spawned with no parent and left at whatever position the instance had, except
    /// the falling-block dust below.
    /// </summary>
    public static GameObject Spawn_HuiChen(MonoBehaviour caller) { return Spawn("Effects/HuiChen"); }
    public static GameObject Spawn_ShiTou(MonoBehaviour caller) { return Spawn("Effects/ShiTou"); }
    public static GameObject Spawn_ColorStars(MonoBehaviour caller) { return Spawn("Effects/ColorStars"); }
    public static ParticleSystem Spawn_Firework(MonoBehaviour caller) { return Spawn("Effects/Firework").GetComponent<ParticleSystem>(); }
    /// <summary>One of firework1 ... firework7 at random.</summary>
    public static ParticleSystem Spawn_Firework1_7(MonoBehaviour caller) { return Spawn("Effects/firework" + Random.Range(1, 8)).GetComponent<ParticleSystem>(); }
    public static ParticleSystem Spawn_LoveBoom(MonoBehaviour caller) { return Spawn("Effects/LoveBoom").GetComponent<ParticleSystem>(); }
    public static ParticleSystem Spawn_SentDoor(MonoBehaviour caller) { return Spawn("Effects/SentDoor").GetComponent<ParticleSystem>(); }
    public static ParticleSystem Spawn_PlaneSmoke(MonoBehaviour caller) { return Spawn("Effects/PlaneSmoke").GetComponent<ParticleSystem>(); }

    /// <summary>The dust of a sinking floor block, placed at the block.</summary>
    public static GameObject Spawn_地图掉落(MonoBehaviour caller)
    {
        // Unlike the other spawners, this one reads caller, so it needs a live caller; the dust
        // moves to the caller's world position, for example a block at (2, 5, 0).
        GameObject go = Spawn("Effects/地图掉落");
        go.transform.position = caller.transform.position;
        return go;
    }
    #endregion

    #region 音效
    /// <summary>
    /// Each sound method spawns nothing and returns nothing; with audio on, a call such as this
    /// prints "[sound] Sounds/Button".
    /// </summary>
    public static void SpawnButton(MonoBehaviour caller) { Play("Sounds/Button"); }
    public static void SpawnJumpSound(MonoBehaviour caller) { Play("Sounds/Jump"); }
    public static void SpawnTouchLeft(MonoBehaviour caller) { Play("Sounds/TouchLeft"); }
    public static void SpawnTouchRight(MonoBehaviour caller) { Play("Sounds/TouchRight"); }
    public static void SpawnRunningSound_Left(MonoBehaviour caller) { Play("Sounds/Running_Left"); }
    public static void SpawnRunningSound_Right(MonoBehaviour caller) { Play("Sounds/Running_Right"); }
    public static void SpawnGetCoin(MonoBehaviour caller) { Play("Sounds/GetCoin"); }
    public static void SpawnChangeColor(MonoBehaviour caller) { Play("Sounds/ChangeColor"); }
    public static void SpawnFail(MonoBehaviour caller) { Play("Sounds/Fail"); }
    public static void SpawnWin(MonoBehaviour caller) { Play("Sounds/Win"); }
    public static void SpawnSadbg(MonoBehaviour caller) { Play("Sounds/Sadbg"); }
    public static void SpawnGetJumpSack(MonoBehaviour caller) { Play("Sounds/GetJumpSack"); }
    public static void SpawnUseJumpSack(MonoBehaviour caller) { Play("Sounds/UseJumpSack"); }
    public static void SpawnGetPlane(MonoBehaviour caller) { Play("Sounds/GetPlane"); }
    public static void SpawnUsePlane(MonoBehaviour caller) { Play("Sounds/UsePlane"); }
    public static void Spawn路人男声(MonoBehaviour caller) { Play("Sounds/路人男声"); }
    public static void Spawn路人女声(MonoBehaviour caller) { Play("Sounds/路人女声"); }
    public static void Spawn笑声男(MonoBehaviour caller) { Play("Sounds/笑声男"); }
    public static void Spawn笑声女(MonoBehaviour caller) { Play("Sounds/笑声女"); }
    public static void Spawn放烟花声音1(MonoBehaviour caller) { Play("Sounds/放烟花声音1"); }
    public static void Spawn放烟花声音2(MonoBehaviour caller) { Play("Sounds/放烟花声音2"); }
    public static void Spawn放烟花声音4(MonoBehaviour caller) { Play("Sounds/放烟花声音4"); }
    public static void Spawn_撞碎声音(MonoBehaviour caller) { Play("Sounds/撞碎声音"); }
    public static void Spawn_失败掉落尖叫(MonoBehaviour caller) { Play("Sounds/失败掉落尖叫"); }
    public static void Spawn_填坑声音(MonoBehaviour caller) { Play("Sounds/填坑声音"); }
    #endregion
}
