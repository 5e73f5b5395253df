/*
 * Trigger that sinks the opora support. When an entering object's root Rigidbody mass exceeds
 * maxMass, it plays a sound and lowers opora by downH.
 */
using UnityEngine;

public class bridge1 : MonoBehaviour {
	
	public Transform opora;
	
	public float downH = 0.5f;
	
	public int maxMass = 1701;
	// Use this for initialization
	void Start () {
	
	}


	void OnTriggerEnter(Collider other){
		// The check is strictly greater: mass 1701 passes unchanged, while 1800 lowers opora by
		// 0.5. Each such entry lowers it again, and nothing here raises it back.
		if(other.transform.root.gameObject.GetComponent<Rigidbody>().mass > maxMass){
			GetComponent<AudioSource>().Play();
			opora.position = opora.position - new Vector3(0, downH, 0);  
		}
		
	}
	
	

}
