/*
 * Trigger zone that plays its AudioSource, if it has one, on entry. It raises the drag of a
 * player's root Rigidbody to dragHard while inside, then restores the drag saved on entry when it
 * leaves.
 */
using UnityEngine;

public class bolotoCube : MonoBehaviour {
	
	private float _drag;
	public float dragHard = 4.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){  
		
		if(GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play();

		// Contains matches any tag with "Player" in it, for example a tag like "Player2".
		if(other.transform.tag.Contains("Player"))
		{
			// Only one previous drag value is kept, and OnTriggerExit writes it back.
			_drag = other.transform.root.gameObject.GetComponent<Rigidbody>().drag;
			other.transform.root.gameObject.GetComponent<Rigidbody>().drag = dragHard;
		}
	}
	
	
	void OnTriggerExit(Collider other){  
		if(other.transform.tag.Contains("Player"))
			other.transform.root.gameObject.GetComponent<Rigidbody>().drag = _drag;  
	}

	
}
