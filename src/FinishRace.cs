/*
 * Empty trigger handler: colliders entering produce no effect here.
 */
using UnityEngine;

public class FinishRace : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
	}
}
