/*
 * Each frame keeps this object 3.52 units above its parent, facing straight down, with its top
 * aligned to the parent's forward.
 */
using UnityEngine;

public class PricShad : MonoBehaviour {
	public Transform pivot;
	private Transform _transform;
	void Start () {
		_transform = transform;
	}
	void Update () {
		transform.position = transform.parent.position + new Vector3 (0, 3.52f, 0);
		transform.rotation = Quaternion.LookRotation (-Vector3.up, transform.parent.forward);
	}



}
