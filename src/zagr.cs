/*
 * Loads a scene asynchronously after a short delay and mirrors its progress on a slider, hiding
 * the slider once progress reaches 0.9.
 */
using UnityEngine;
using System.Collections;

public class zagr : MonoBehaviour {

	public AsyncOperation sceneLoadingOperation;
	private float menuLoadTime;
	public UISlider missionLoadingProgressBar;

	// Use this for initialization
	void Start () {
		// Only the scene named "loadscene" starts loading "menu" automatically; elsewhere StartLev
		// must be called.
		if (Application.loadedLevelName.Equals("loadscene"))StartLev("menu");
	}
	public void StartLev(string st)
	{
		StartCoroutine("LoadLevelAsync",st);

	}

	IEnumerator LoadLevelAsync(string s)
	{
		yield return new WaitForSeconds(0.4f);

		sceneLoadingOperation = Application.LoadLevelAsync(s);
		sceneLoadingOperation.allowSceneActivation = true;
				// Loops once per frame until the load is done or reaches 0.9, adding up the
				// elapsed time in menuLoadTime.
				while (!sceneLoadingOperation.isDone && sceneLoadingOperation.progress < 0.9f) {
						menuLoadTime += Time.deltaTime;	
			yield return 0;
				}
	}
	// Update is called once per frame
	void Update () {
		if (sceneLoadingOperation == null) return;
		if (sceneLoadingOperation.progress >= 0.9f)	{
			missionLoadingProgressBar.sliderValue = 1.0f;
			missionLoadingProgressBar.gameObject.SetActive (false);
		}else {
			missionLoadingProgressBar.sliderValue = (sceneLoadingOperation.progress);
		}

	}
}
