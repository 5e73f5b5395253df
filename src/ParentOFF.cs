using UnityEngine;

public class ParentOFF : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Detaches on start so the object no longer follows the parent's movement.
		this.transform.parent = null;
	}
	

}
