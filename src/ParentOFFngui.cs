/*
 * At start, destroys its object when its parent's tag lacks Player; otherwise it detaches the
 * object to the scene root, including when it has no parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class ParentOFFngui : MonoBehaviour {

	// Use this for initialization
	void Start () {
			if (transform.parent != null && (!transform.parent.tag.Contains ("Player"))) {
				Destroy (this.gameObject);
			} else {
				this.transform.parent = null;
			}
	}

	IEnumerator CountTo()
	{
		yield return new WaitForSeconds (1.1f);
	}
	


}
