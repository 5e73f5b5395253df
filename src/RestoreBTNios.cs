using UnityEngine;

public class RestoreBTNios : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void OnPress(bool d) {
		
		if(d) {
		}
	}
}
