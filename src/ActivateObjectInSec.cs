/*
 * Waits sec seconds after Start using a coroutine, then activates objectToactivate; nothing here
 * deactivates it again.
 */
using UnityEngine;
using System.Collections;

public class ActivateObjectInSec : MonoBehaviour {
	public GameObject objectToactivate;
	public float sec;

	void Start () {
		StartCoroutine(waitTime(sec));
	}
	
	IEnumerator waitTime(float s){
		yield return new WaitForSeconds(s);
		objectToactivate.SetActive(true);
	}
}
