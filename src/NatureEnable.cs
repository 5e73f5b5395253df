/*
 * Hides its object whenever it is enabled while the TREE preference is 1, and shows it otherwise.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class NatureEnable : MonoBehaviour {
	public void OnEnable(){
		if (PlayerPrefs.GetInt ("TREE") == 1) {
			this.gameObject.SetActive (false);
		} else {
			this.gameObject.SetActive (true);
		}
	}
}
