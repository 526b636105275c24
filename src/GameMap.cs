/*
 * Holds a map's regions and values copied from a DataMap by Init, then passes reset, bottom, top
 * and end-character calls on to the regions. The top and end-character calls reach only regions
 * whose number equals endNumber.
 */
using UnityEngine;
using System.Security.Cryptography;

public class GameMap : MonoBehaviour {
	public GameRegion[] arr_Child;
	public int lineCount;
	public int endNumber;
	public float high;
	void Start () {
	}
	public void Reset(){
		for (int i = 0; i < arr_Child.Length; i++) {
			arr_Child[i].ResetGameRegion();
		}
	}
	public void Init(DataMap datamap)
	{
		lineCount = datamap.lineCount;
		endNumber = datamap.line0End;
		// The new array's entries start null and must be filled before Reset or the Make and End
		// methods run.
		arr_Child = new GameRegion[datamap.list.Count];
		// For example, endNumber 3 gives 3 * 18 + 2 = 56.
		high = endNumber * 18f + 2f;
	}

	public void MakeBottom(){
		arr_Child[0].MakeBottom ();
	}
	/// <summary>
	/// Every region matching endNumber is changed; with no match, nothing happens.
	/// </summary>
	public void MakeTop(){
		for (int i = 0; i < arr_Child.Length; i++) {
			GameRegion _reg = arr_Child [i];
			if (_reg.number == endNumber) {
				_reg.MakeTop ();
			}
		}
	}
	public void SetEndCharter(PlayerSex sex){
		for (int i = 0; i < arr_Child.Length; i++) {
			GameRegion _reg = arr_Child [i];
			if (_reg.number == endNumber) {
				_reg.SetEndPlayer (sex);
			}
		}
	}
	public void ChangeEndCharterSex(PlayerSex sex){
		for (int i = 0; i < arr_Child.Length; i++) {
			GameRegion _reg = arr_Child [i];
			if (_reg.number == endNumber) {
				_reg.ChangeEndCharter(sex);
			}
		}
	}
}
