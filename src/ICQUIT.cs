/*
 * Loads the scene named menu when this object is pressed down.
 */
using UnityEngine;

public class ICQUIT : MonoBehaviour {



	void OnPress(bool d)
	{
		if (d == true) {

			Application.LoadLevel ("menu");
		}
	}


}
