/*
 * Drives a character placed beside a given position. Init spawns a random model of the opposite
 * sex, gathers the mesh and skinned-mesh materials under this object into matList, paints them one
 * random color and plays a greeting. Later calls refuse (SayNo), walk away while fading out, or
 * dance with a laugh sound. matList and ator are filled by Init or ChangeOPModel, so one of them
 * must run before the other public methods.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class EndCharter : MonoBehaviour
{
    private Animator ator;
    public Color curColor;
    public List<Material> matList;
    public PlayerSex sexType;

    public GameObject Model;

    bool changingColor = false;
    List<Tweener> list_tws_changeColor;

    void Start()
    {
    }

    /// <summary>
    /// Order matters: the model must exist before the material scans, and SetColor and Idle need
    /// matList and ator. matList is appended to here, not cleared.
    /// </summary>
    public void Init(Vector3 pos,PlayerSex sex)
    {
        SetModel(sex);
        GetSkinMaterials();
        GetMeshMaterials();
        ator = GetComponentInChildren<Animator>();

        // Moves the character 1.2 units to the left or right of pos, each with even odds, and then
        // turns it 180 degrees about Y.
        if(Random.value < 0.5f)
        {
            transform.position = pos + Vector3.left * 1.2f;
        }
        else
        {
            transform.position = pos + Vector3.right * 1.2f;
        }

        transform.rotation = Quaternion.Euler(Vector3.up * 180);

        SetColor();

        Idle();
    }

    /// <summary>
    /// Picks a random prefab of the opposite sex as a child, so MALE gives a female prefab, and
    /// stores that sex in sexType. Any other value makes no model.
    /// </summary>
    void SetModel(PlayerSex sex)
    {
        if(sex == PlayerSex.MALE)
        {
            var list = GameRoot.Instance.femaleArr;
            Model = Instantiate(list[Random.Range(0, list.Length)],transform);
            sexType = PlayerSex.FEMALE;
        }
        else if(sex == PlayerSex.FEMALE)
        {
            var list = GameRoot.Instance.maleArr;
            Model = Instantiate(list[Random.Range(0,list.Length)],transform);
            sexType = PlayerSex.MALE;
        }
    }

    /// <summary>
    /// Unlike Init, this keeps the position and rotation, and it reads the Animator from the new
    /// model root instead of searching the children.
    /// </summary>
    public void ChangeOPModel(PlayerSex sex)
    {
        // The old model is only destroyed at the end of the frame, so it is hidden from the
        // material lookups below, which gather matList anew.
        Destroy(Model);
        Model.SetActive(false);
        matList.Clear();
        if (sex == PlayerSex.MALE)
        {
            var list = GameRoot.Instance.femaleArr;
            Model = Instantiate(list[Random.Range(0, list.Length)], transform);
            sexType = PlayerSex.FEMALE;
        }
        else if (sex == PlayerSex.FEMALE)
        {
            var list = GameRoot.Instance.maleArr;
            Model = Instantiate(list[Random.Range(0, list.Length)], transform);
            sexType = PlayerSex.MALE;
        }
        GetSkinMaterials();
        GetMeshMaterials();
        ator = Model.GetComponent<Animator>();
        SetColor();

        Idle();
    }

    void GetMeshMaterials()
    {
        // Renderer.materials returns instances owned by each renderer, so recoloring them leaves
        // the shared prefab materials unchanged.
        MeshRenderer[] meshList = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshList.Length; i++)
        {
            for (int j = 0; j < meshList[i].materials.Length; j++)
            {
                matList.Add(meshList[i].materials[j]);
            }
        }
    }

    void GetSkinMaterials()
    {
        var skList = GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < skList.Length; i++)
        {
            for (int j = 0; j < skList[i].materials.Length; j++)
            {
                matList.Add(skList[i].materials[j]);
            }
        }
    }

    void SetColor()
    {
        // Picks one of the first ten colorArr entries, so that array needs at least ten. Every
        // gathered material gets the same color.
        curColor = GameRoot.Instance.colorArr[Random.Range(0, 10)];
        for (int i = 0; i < matList.Count; i++)
        {
            matList[i].color = curColor;
        }
    }

    /// <summary>
    /// While changingColor is set, further calls are ignored. It clears after a fixed 1 second delay,
    /// whatever the fade time. Tweens from an earlier call are killed first, so only one fade
    /// drives the materials.
    /// </summary>
    public void ChangeColor(Color color, float time)
    {
        if (changingColor) return;

        changingColor = true;
        if(list_tws_changeColor == null)
        {
            list_tws_changeColor = new List<Tweener>();
        }
        else
        {
            for (int i = 0; i < list_tws_changeColor.Count; i++)
            {
                list_tws_changeColor[i].Kill();
            }
            list_tws_changeColor.Clear();
        }
        for (int i = 0; i < matList.Count; i++)
        {
           list_tws_changeColor.Add(matList[i].DOColor(color, time).SetEase(Ease.Linear));
        }
        curColor = color;
        DD.DDDelay.DelayCall(1, () => { changingColor = false; });
    }

    public void SayNo()
    {
        // Sets each Euler angle to the negative of the player's angle, so a player yawed 30
        // degrees leaves this character facing -30.
        transform.rotation = Quaternion.Euler(-GameRoot.Instance.player.transform.rotation.eulerAngles);
        ator.Play("Stand_SayNo");
    }

    public void TurnDirAndMoveto(Vector3 pos)
    {
        // Mirrors its own Euler angles; for example, a yaw of -30 left by SayNo becomes 30.
        transform.rotation = Quaternion.Euler(-transform.rotation.eulerAngles);
        ator.Play("Walk");
        transform.DOMove(pos, 2.0f).OnComplete(() =>
        {
            GameRoot.Instance.player.ShowSadOrOtherMotion();
        });
        // Fades alpha to zero over the same 2 seconds as the walk. If a fade began less than a
        // second ago, ChangeColor ignores this call and there is no fade.
        ChangeColor(new Color(curColor.r, curColor.g,curColor.b, 0.0f),2.0f);
    }

    void Idle()
    {
        ator.Play("Stand_SayHi");
    }

    public void EndMotion()
    {
        transform.rotation = Quaternion.Euler(-GameRoot.Instance.player.transform.rotation.eulerAngles);

        if (sexType == PlayerSex.FEMALE)
        {
            // Integer Random.Range excludes its upper bound, so this plays Dance1, Dance2 or
            // Dance3.
            ator.Play("Dance" + Random.Range(1, 4));
            GamePool.Spawn笑声女(this);
        }
        else
        {
            ator.Play("Dance");
            GamePool.Spawn笑声男(this);
        }
    }
}
