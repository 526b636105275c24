/*
 * Shows an integer as a row of digit objects. Init clones one of the ten digit prefabs for each
 * decimal character as a child, then lays the clones out centred on this object. Two to four
 * digits sit one unit apart. More digits are scaled down so the row spans about four units, and a
 * single digit keeps the prefab's own position.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameNumber : MonoBehaviour {
    public GameObject g0;
    public GameObject g1;
    public GameObject g2;
    public GameObject g3;
    public GameObject g4;
    public GameObject g5;
    public GameObject g6;
    public GameObject g7;
    public GameObject g8;
    public GameObject g9;
    private List<GameObject> list; 
	void Start () {
	}

    public void Init(int number)
    {
        string n = number.ToString();
        list = new List<GameObject>();
        for(int i=0;i<n.Length;i++)
        {
            list.Add(ToGameObject(n[i]));
        }
        if(list.Count==2)
        {
            SetTwoNumber();
        }
        else if(list.Count == 3)
        {
            SetThreeNumber();
        }
        else if (list.Count == 4)
        {
            SetFourNumber();
        }
        else if (list.Count > 4)
            SetBeyondFourNumber();
    }

    GameObject ToGameObject(char c)
    {
        switch (c)
        {
            case '0':
                return Instantiate(g0, transform);
            case '1':
                return Instantiate(g1, transform);
            case '2':
                return Instantiate(g2, transform);
            case '3':
                return Instantiate(g3, transform);
            case '4':
                return Instantiate(g4, transform);
            case '5':
                return Instantiate(g5, transform);
            case '6':
                return Instantiate(g6, transform);
            case '7':
                return Instantiate(g7, transform);
            case '8':
                return Instantiate(g8, transform);
            case '9':
                return Instantiate(g9, transform);
            default:
                break;
        }
        // Any other character, such as a minus sign, maps to this object itself instead of a new
        // clone.
        return this.gameObject; 
    }
    
    void SetTwoNumber()
    {
        list[0].transform.localPosition = new Vector3(-0.5f, 0, 0);
        list[1].transform.localPosition = new Vector3(0.5f, 0, 0);
    }

    void SetThreeNumber()
    {
        list[0].transform.localPosition = new Vector3(-1f, 0, 0);
        list[1].transform.localPosition = new Vector3(0, 0, 0);
        list[2].transform.localPosition = new Vector3(1f, 0, 0);
    }

    void SetFourNumber()
    {
        list[0].transform.localPosition = new Vector3(-1.5f, 0, 0);
        list[1].transform.localPosition = new Vector3(-0.5f, 0, 0);
        list[2].transform.localPosition = new Vector3(0.5f, 0, 0);
        list[3].transform.localPosition = new Vector3(1.5f, 0, 0);
    }

    void SetBeyondFourNumber()
    {
       // Scale is 4 divided by the digit count, and the spacing equals the scale: five digits give
       // scale 0.8 and x 0, 0.8, 1.6, 2.4, 3.2.
       float scale =4.0f/list.Count;
        for (int i = 0; i < list.Count;i++)
        {
            list[i].transform.localScale = Vector3.one * scale;
            list[i].transform.localPosition = Vector3.zero + Vector3.right * scale * i;
        }
        // Subtracting the midpoint of the end digits centres the row: for five digits mid is 1.6,
        // so x runs from -1.6 to 1.6.
        float mid =(list[0].transform.localPosition.x + list[list.Count-1].transform.localPosition.x)*0.5f;
        for (int i = 0; i < list.Count; i++)
        {
            list[i].transform.localPosition += Vector3.right * (-mid);
        }
    }

    void SetColor()
    {
        MeshRenderer[] rens = GetComponentsInChildren<MeshRenderer>();
        Color c = Color.white;
        // Style1 and Style2 take styleColor entries 0 and 1, and any other style takes entry 2, so
        // styleColor needs at least three entries.
        if (GameRoot.Instance.curStyle == MapStyleType.Style1)
        {
            c = GameRoot.Instance.styleColor[0];
        }
        else if (GameRoot.Instance.curStyle == MapStyleType.Style2)
        {
            c = GameRoot.Instance.styleColor[1];
        }
        else 
        {
            c = GameRoot.Instance.styleColor[2];
        }
        for (int i = 0; i < rens.Length; i++)
        {
            // Reading material gives each renderer its own material instance, so the shared
            // material keeps its colour.
            rens[i].material.color = c;
        }
    }
}
