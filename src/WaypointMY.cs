/*
 * Holds a waypoint number; its Start and trigger handlers do nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaypointMY : MonoBehaviour {

	GameManagerRace GameManagerR;
	public int waypointNumber;



	// Use this for initialization
	void Start () {

	}

	void OnTriggerEnter(Collider col)
	{
	}
}
