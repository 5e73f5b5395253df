/*
 * Runs one settings button whose role is chosen by its GameObject name. On enable, ACCELEROMETER
 * and each YES button read their setting from RCC_Settings or PlayerPrefs and light Blue1 or
 * Blue2; on press, each named button stores its setting and swaps the two highlights. A stored 1
 * means off for TREE, RAIN, HANDB, MUS and SHADOW, but on for VIBRO. Tree and HAND presses also
 * update objects that are already in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
public class PitstopControls : MonoBehaviour {
	public GameObject Blue1;
	public GameObject Blue2;
	public GameObject Buttons;
	public GameObject Nature;
	public GameObject Shadow;
	public GameObject RAIN;
	void OnEnable () {
		// Blue1 lit means accelerometer steering, the same state that a press on ACCELEROMETER
		// leaves.
		if (gameObject.name.Equals ("ACCELEROMETER")) {
			if (!RCC_Settings.Instance.useAccelerometerForSteering) {

				Blue1.SetActive (false);
				Blue2.SetActive (true);
			} else {
				Blue2.SetActive (false);
				Blue1.SetActive (true);

			}
		} else if (gameObject.name.Equals ("TREEYES")) {
			
			// TREE 1 is written by TREENO, so it lights Blue2; a missing key reads 0 and lights
			// Blue1.
			if (PlayerPrefs.GetInt("TREE") == 1) {
					Blue1.SetActive (false);
					Blue2.SetActive (true);
				} else {
					Blue2.SetActive (false);
					Blue1.SetActive (true);
				}
			
		} else if (gameObject.name.Equals ("RAINYES")) {

			if (PlayerPrefs.GetInt("RAIN") == 1) {
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			} else {
				Blue2.SetActive (false);
				Blue1.SetActive (true);
			}

		} else if (gameObject.name.Equals ("VIBROYES")) {

			// VIBRO runs the other way: VIBROYES stores 1, so a 1 lights Blue1 here.
			if (PlayerPrefs.GetInt("VIBRO") == 1) {
				
				Blue2.SetActive (false);
				Blue1.SetActive (true);
			} else {
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			}
		} else if (gameObject.name.Equals ("HANDYES")) {

			if (PlayerPrefs.GetInt("HANDB") == 1) {
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			} else {
				Blue2.SetActive (false);
				Blue1.SetActive (true);
			}

			
		}else if (gameObject.name.Equals ("MUSICYES")) {

			if (PlayerPrefs.GetInt("MUS") == 1) {
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			} else {
				Blue2.SetActive (false);
				Blue1.SetActive (true);
			}


		}else if (gameObject.name.Equals ("SHADOWYES")) {

			if (PlayerPrefs.GetInt("SHADOW") == 1) {
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			} else {
				Blue2.SetActive (false);
				Blue1.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Acts only on press down (d true). Each branch writes its setting before touching scene
	/// objects, so components that re-read the setting see the new value.
	/// </summary>
	void OnPress (bool d)
	{
		if (d) {
			if (gameObject.name.Equals ("ACCELEROMETER")) {
				// Steering mode lives in RCC_Settings, not PlayerPrefs; Buttons is hidden for
				// accelerometer steering and shown again by BUTTONS.
				RCC_Settings.Instance.useAccelerometerForSteering = true;
				Blue2.SetActive (false);
				Blue1.SetActive (true);
				Buttons.SetActive (false);
			} else if (gameObject.name.Equals ("BUTTONS")) {
				RCC_Settings.Instance.useAccelerometerForSteering = false;
				Blue1.SetActive (false);
				Blue2.SetActive (true);
				Buttons.SetActive (true);
			} else if (gameObject.name.Equals ("TREEYES")) {
				PlayerPrefs.SetInt ("TREE", 0);
					Blue2.SetActive (false);
					Blue1.SetActive (true);
					// Trees already in the scene are toggled directly, because NatureEnable reads
					// TREE only when enabled. Hidden trees are found too.
					NatureEnable[] NN = Resources.FindObjectsOfTypeAll(typeof(NatureEnable)) as NatureEnable[];
					// TREE must be 0 before this loop: activating a tree runs
					// NatureEnable.OnEnable, which would hide it again if TREE still read 1.
					foreach (NatureEnable nat in NN) {
						nat.gameObject.SetActive(true);
					}

				} else if (gameObject.name.Equals ("TREENO")) {
					// With TREE at 1, any tree enabled later hides itself as well.
					PlayerPrefs.SetInt ("TREE", 1);
					Blue1.SetActive (false);
					Blue2.SetActive (true);
					// FindObjectsOfType skips inactive objects, which are hidden already.
					NatureEnable[] NN = FindObjectsOfType(typeof(NatureEnable)) as NatureEnable[];
					foreach (NatureEnable nat in NN) {
						nat.gameObject.SetActive(false);
					}

			} else if (gameObject.name.Equals ("RAINYES")) {
				PlayerPrefs.SetInt ("RAIN", 0);

					Blue2.SetActive (false);
					Blue1.SetActive (true);


			} else if (gameObject.name.Equals ("RAINNO")) {
				PlayerPrefs.SetInt ("RAIN", 1);

					Blue1.SetActive (false);
					Blue2.SetActive (true);
				// Rain already present is destroyed by tag; RAINYES only stores 0 and creates no
				// rain itself.
				GameObject[] ALLr = GameObject.FindGameObjectsWithTag("Rain");
				foreach (GameObject items in ALLr) {
					Destroy (items);
				}

						

			} else if (gameObject.name.Equals ("MUSICYES")) {
				PlayerPrefs.SetInt ("MUS", 0);
				Blue2.SetActive (false);
				Blue1.SetActive (true);
			} else if (gameObject.name.Equals ("MUSICNO")) {
				PlayerPrefs.SetInt ("MUS", 1);
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			} else if (gameObject.name.Equals ("VIBROYES")) {
				PlayerPrefs.SetInt ("VIBRO", 1);

				Blue2.SetActive (false);
				Blue1.SetActive (true);
			} else if (gameObject.name.Equals ("VIBRONO")) {
				PlayerPrefs.SetInt ("VIBRO", 0);
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			}else if (gameObject.name.Equals ("HANDYES")) {
				PlayerPrefs.SetInt ("HANDB", 0);
				Blue2.SetActive (false);
				Blue1.SetActive (true);

				// OnEnable is called directly on each active RCC_MobileButtons, so it runs with
				// the new HANDB value without the objects being toggled.
				RCC_MobileButtons[] MB = FindObjectsOfType (typeof(RCC_MobileButtons)) as RCC_MobileButtons[];
				foreach (RCC_MobileButtons rccM in MB) {
					rccM.OnEnable ();
				}

			} else if (gameObject.name.Equals ("HANDNO")) {
				PlayerPrefs.SetInt ("HANDB", 1);
				Blue1.SetActive (false);
				Blue2.SetActive (true);

				
				RCC_MobileButtons[] MB = FindObjectsOfType (typeof(RCC_MobileButtons)) as RCC_MobileButtons[];
				foreach (RCC_MobileButtons rccM in MB) {
					rccM.OnEnable ();
				}
				

			}else if (gameObject.name.Equals ("SHADOWYES")) {
				// MUS and SHADOW only store the preference and move the highlight.
				PlayerPrefs.SetInt ("SHADOW", 0);
				Blue2.SetActive (false);
				Blue1.SetActive (true);
			} else if (gameObject.name.Equals ("SHADOWNO")) {
				PlayerPrefs.SetInt ("SHADOW", 1);
				Blue1.SetActive (false);
				Blue2.SetActive (true);
			}
		}
}
}
