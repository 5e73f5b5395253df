using UnityEngine;

public class RandomDirtOnStart : MonoBehaviour {

	Material mat;

	void Start (){
		//get the material of this object ONLY. IF you don't do this it'll change the material for all materials and you'll have to apply them all
		mat = GetComponent<Renderer>().material;
		// Each instance gets its own dirt amount between 0.3 and 0.9.
		mat.SetFloat("_lerp01", Random.Range(0.3f, 0.9f));
	}
}
