/*
 * When pressed (d true), plays the optional sound on soundBman, shows OnPanel, hides this button's
 * parent, and then sends SenderMessage to Sender if one is set.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
public class MultButtons : MonoBehaviour {
	public GameObject OnPanel;
	public GameObject soundBman;
	public GameObject Sender;
	public string SenderMessage;
	void Start ()
	{

	}

	void OnPress (bool d)
{
		if (d) {
			if (soundBman) {
				soundBman.GetComponent<AudioSource> ().Play ();
			}
			OnPanel.SetActive (true);
			transform.parent.gameObject.SetActive (false);

			if (Sender) {
				Sender.SendMessage (SenderMessage);
			}
		}
}

	void OnEnable ()
	{
		// Only an object named vsComp sends ToNN to Sender, and it does so each time it is
		// enabled.
		if (Sender && (gameObject.name.Equals ("vsComp"))) {
			Sender.SendMessage ("ToNN");
		}
	}
}
