using UnityEngine;

public class demoGasPedal : MonoBehaviour {
    public KeyCode keycode;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Sends OnHover true on key down and false on key up to this GameObject's scripts.
		if(Input.GetKeyDown(keycode))
        {
            SendMessage("OnHover", true);
        }
        if (Input.GetKeyUp(keycode))
        {
            SendMessage("OnHover", false);
        }
    }
}
