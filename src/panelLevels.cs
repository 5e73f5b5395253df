/*
 * Shows one of seventeen level pages each time this object is enabled. Every page is hidden first,
 * and then the first OpeneDlevel flag equal to 1, checked from the highest key down, picks the
 * page to show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class panelLevels : MonoBehaviour {
	public GameObject panelLevels1;
	public GameObject panelLevels2;
	public GameObject panelLevels3;
	public GameObject panelLevels4;
	public GameObject panelLevels5;
	public GameObject panelLevels6;
	public GameObject panelLevels7;
	public GameObject panelLevels8;
	public GameObject panelLevels9;
	public GameObject panelLevels10;
	public GameObject panelLevels11;
	public GameObject panelLevels12;
	public GameObject panelLevels13;
	public GameObject panelLevels14;
	public GameObject panelLevels15;
	public GameObject panelLevels16;
	public GameObject panelLevels17;
	void OnEnable () {
		// Hiding all seventeen first matters because OnEnable runs on every reopen, and a page
		// left from an earlier visit would otherwise stay visible beside the new one. Every field
		// must be assigned, or this throws before the selection below runs.
		panelLevels1 .SetActive (false);
		panelLevels2 .SetActive (false);
		panelLevels3 .SetActive (false);
		panelLevels4 .SetActive (false);
		panelLevels5 .SetActive (false);
		panelLevels6 .SetActive (false);
		panelLevels7 .SetActive (false);
		panelLevels8 .SetActive (false);
		panelLevels9 .SetActive (false);
		panelLevels10 .SetActive (false);
		panelLevels11 .SetActive (false);
		panelLevels12 .SetActive (false);
		panelLevels13 .SetActive (false);
		panelLevels14 .SetActive (false);
		panelLevels15 .SetActive (false);
		panelLevels16 .SetActive (false);
		panelLevels17 .SetActive (false);

		// Checks run from OpeneDlevel97 downwards; for example, with OpeneDlevel20 and
		// OpeneDlevel26 both at 1, the 26 test matches first and panelLevels5 is shown.
		if (PlayerPrefs.GetInt ("OpeneDlevel97") == 1) {
			panelLevels17 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel91") == 1) {
			panelLevels16 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel85") == 1) {
			panelLevels15 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel79") == 1) {
			panelLevels14 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel73") == 1) {
			panelLevels13 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel67") == 1) {
			panelLevels12 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel61") == 1) {
			panelLevels11 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel55") == 1) {
			panelLevels10 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel49") == 1) {
			panelLevels9 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel43") == 1) {
			panelLevels8 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel37") == 1) {
			panelLevels7 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel31") == 1) {
			panelLevels6 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel26") == 1) {
			panelLevels5 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel20") == 1) {
			panelLevels4 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel14") == 1) {
			panelLevels3 .SetActive (true);
		} else if (PlayerPrefs.GetInt ("OpeneDlevel7") == 1) {
			panelLevels2 .SetActive (true);
		} else {
			panelLevels1 .SetActive (true);
		}
	}
}
