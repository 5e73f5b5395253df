/*
 * Logs the clearance above the ground by casting a ray down, then back up from the hit point;
 * Start removes the component itself.
 */
using UnityEngine;

public class Distance : MonoBehaviour {

	private float distance;
	private Transform target;

	void Start () {
		Destroy (this);
	}

	// Update is called once per frame
	void Update () {
		Debug.DrawRay (transform.position, -Vector3.up,Color.red);
		RaycastHit hitInfo;
		if (Physics.Raycast (transform.position, -Vector3.up, out hitInfo)) {
			if (Physics.Raycast(hitInfo.point,Vector3.up, out hitInfo))print ("Клиренс"+hitInfo.distance);
		}

	}
}
