/*
 * Reacts to any car with a controller and PhotonView entering the water trigger. It vibrates if
 * enabled, switches the camera, spawns splash and sound, and cuts that car's control and engine.
 * Only the car owned by this client then disconnects, may show an ad and reloads the scene; for
 * other cars an ad may be shown. CEN is a timed sinking sequence that stops every car, shows a
 * result screen and then destroys them.
 */
using UnityEngine;
using System.Collections;

public class waterEnterOnline : MonoBehaviour {
	
	private GameObject cam;
	private GameObject tempCar;
	public Transform brizgi;

	void Start () {

	}

	void OnTriggerEnter(Collider other) {
		cam = GameObject.FindGameObjectWithTag("PlayerCamera");
		// Any online car sets this off; anything without a car controller and PhotonView is ignored.
		tempCar = other.transform.root.gameObject;
		if (!tempCar.GetComponent<RCC_CarControllerV3>() || !tempCar.GetComponent<PhotonView>()) return;

		if (PlayerPrefs.GetInt("VIBRO") == 1) { Handheld.Vibrate(); }

		// The camera mode changes for every qualifying car, including ones owned by other clients.
		cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;
		if (brizgi) 
			Instantiate(brizgi, new Vector3(other.transform.position.x, transform.position.y + 0.3f, other.transform.position.z), Quaternion.identity);
		if (GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play();
		
		tempCar.GetComponent<RCC_CarControllerV3>().canControl = false;
		tempCar.GetComponent<RCC_CarControllerV3>().KillEnginem();

		// Ownership is read from the entering collider's root, which is the same object as
		// tempCar.
		if(other.transform.root.GetComponent<PhotonView>().isMine) {
			// The trigger turns itself off for this client's car, so it fires only once; other cars leave it on.
			transform.GetComponent<Collider>().enabled = false;
			if (PhotonNetwork.connectionState == ConnectionState.Connected)PhotonNetwork.Disconnect ();
			if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
			{
            UM_AdManager.ShowInterstitialAd();
			}
			// Reloads by scene index, after the Photon disconnect request above.
			Application.LoadLevel(Application.loadedLevel);
		} else {
			if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
			{
            UM_AdManager.ShowInterstitialAd();
			}
		}
	}

	/// <summary>
	/// Passing "lose" loads the losing end screen; any other string loads the online finish screen.
	/// </summary>
	IEnumerator CEN(string t) {
		yield return new WaitForSeconds(0.2f);
		cam.GetComponent<RCC_Camera>().playerCar = null;
		tempCar.GetComponent<Toplenie>().enabled = true;
		tempCar.GetComponent<Rigidbody>().isKinematic = true;
		yield return new WaitForSeconds(1.5f);
		tempCar.GetComponent<Rigidbody>().isKinematic = false;
		tempCar.GetComponent<Toplenie>().enabled = false;
		tempCar.GetComponent<Rigidbody>().drag = 20;
		// Drag falls from 20 to 2 in 0.1 s steps, 1.9 s in total.
		for (int i = 20; i > 1; i--)
		{
			yield return new WaitForSeconds(0.1f);
			tempCar.GetComponent<Rigidbody>().drag = i;
		}
if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
			{
            UM_AdManager.ShowInterstitialAd();
			}
		// Every car controller found in the scene is stopped and left with full brake input and no
		// control. Each one is destroyed 2.5 s after the end screen appears.
		RCC_CarControllerV3[] cars = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
		foreach(RCC_CarControllerV3 car in cars) { car.KillEnginem(); }
		foreach(RCC_CarControllerV3 car in cars) { car.brakeInput = 0.01f; }
		foreach(RCC_CarControllerV3 car in cars) { car.canControl = false; }
		foreach(RCC_CarControllerV3 car in cars) { car.brakeInput = 1; }
		
		if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
			{
            UM_AdManager.ShowInterstitialAd();
			}
		if (t.Equals("lose")) Instantiate(Resources.Load("UIRootEndLevelRaceLOOSE"));
		else Instantiate(Resources.Load("UIRootEndLevelRaceOnline"));
		
		yield return new WaitForSeconds(2.5f);
		foreach(RCC_CarControllerV3 car in cars) { Destroy(car.gameObject); }
	}

}
