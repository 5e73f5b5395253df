/*
 * Hides forwardButton while this panel is enabled and shows it again when the panel is disabled.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class panelLevel2DisabForward : MonoBehaviour {

	public GameObject forwardButton;
	void OnEnable () {
		forwardButton.SetActive (false);
	}
	void OnDisable () {
		forwardButton.SetActive (true);
			}

}
