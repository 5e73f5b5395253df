/*
 * On press, sends a press to ButtonGarage and destroys this object's root hierarchy.
 */
using UnityEngine;

public class GoToGarage : MonoBehaviour {

	void OnPress(bool d)
	{
		if (d == true) {

			GameObject.Find("ButtonGarage").SendMessage("OnPress", true);
			Destroy(transform.parent.root.gameObject);
		}
	}
}
