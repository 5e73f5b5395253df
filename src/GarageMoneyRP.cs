/*
 * Fills this object's UILabel with the saved PlayerMoney or PlayerRP, depending on whether the
 * object is named LabelMONEY or LabelRP.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GarageMoneyRP : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RefreshLabel ();
	}
	
	public void RefreshLabel(){
		if(this.name.Equals ("LabelMONEY")){
			this.GetComponent<UILabel> ().text = "$ " + ObscuredPrefs.GetInt ("PlayerMoney");
		}
		else
			if(this.name.Equals ("LabelRP"))
				this.GetComponent<UILabel> ().text = "" + ObscuredPrefs.GetInt ("PlayerRP");
	}
}
