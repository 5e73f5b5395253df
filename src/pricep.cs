/*
 * Chooses which joints a car keeps. Awake looks up the race manager or game manager by tag; with
 * neither, it destroys CharacterJoint, SpringJoint and this component. In Start, a GameManager
 * with enablePricep spawns GM1.pricep at CubePric and links it to this Rigidbody through a
 * ConfigurableJoint. A race manager with tyaga keeps the SpringJoint only on the Player, linked to
 * Opponent1.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class pricep : MonoBehaviour {
	RGSK.RaceManager GM;
	GameManager GM1;
	public Transform CubePric;
	Transform Pricep;
	void Awake ()
	{
			if (GameObject.FindGameObjectWithTag ("GameManagerRace")) {
				GM = GameObject.FindGameObjectWithTag ("GameManagerRace").GetComponent<RGSK.RaceManager> ();
			} else if (GameObject.FindGameObjectWithTag ("GameManager")) {
				GM1 = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
			}	else {
				Destroy(GetComponent ("CharacterJoint"));
				Destroy(GetComponent ("SpringJoint"));
				Destroy(this);
			}
	}
	void Start ()
	{

			if (GM1 != null && GM1.enablePricep) {
			Pricep = Instantiate (GM1.pricep, CubePric.position + new Vector3 (0f, 0f, 0f), transform.rotation) as Transform;
			Pricep.GetComponent<ConfigurableJoint> ().connectedBody = GetComponent<Rigidbody> ();

			Destroy (GetComponent ("CharacterJoint"));
			Destroy (GetComponent ("SpringJoint"));
		}else if (GameObject.FindGameObjectWithTag ("GameManagerRace")	&& GM.tyaga) {

			Destroy (GetComponent ("CharacterJoint"));

			if (tag.Equals ("Player")) {
				if (GetComponent<SpringJoint> ()) {
					// An object tagged Opponent1 with a Rigidbody must exist, or this lookup
					// throws.
					GetComponent<SpringJoint> ().connectedBody = GameObject.FindGameObjectWithTag ("Opponent1").GetComponent<Rigidbody> ();
				}
			} else {
				if (GetComponent<SpringJoint> ()) {
					Destroy (GetComponent ("SpringJoint"));
				}

			}


			} else {
			Destroy(GetComponent ("CharacterJoint"));
			Destroy(GetComponent ("SpringJoint"));
			Destroy(this);
		}
	}
}
