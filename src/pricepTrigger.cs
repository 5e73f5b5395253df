/*
 * Sets AllGruzHere to false once a wheelGruz-tagged collider exits this trigger; nothing here
 * resets it.
 */
using UnityEngine;
using DigitalOpus.MB.Core;
public class pricepTrigger : MonoBehaviour {
	public bool AllGruzHere = true;
	void OnTriggerExit (Collider col)
	{
		if (col.transform.tag == "wheelGruz") {
			AllGruzHere = false;
		}
	}
}
