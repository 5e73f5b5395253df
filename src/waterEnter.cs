/*
 * Ends a run when the player's car drives into this water trigger. It vibrates if enabled,
 * switches the camera, spawns splash and sound, and cuts the car's control and engine. A coroutine
 * then sinks the car, slows it and reloads the scene.
 */
using UnityEngine;
using System.Collections;

public class waterEnter : MonoBehaviour {
	
	private GameObject cam;
	private GameObject tempCar;
	public Transform brizgi;

	void Start () {

	}

	void OnTriggerEnter(Collider other) {
        cam = GameObject.FindGameObjectWithTag("PlayerCamera");

		if(other.transform.tag.Equals("Player")) {
			tempCar = other.transform.root.gameObject;
            if (PlayerPrefs.GetInt("VIBRO") == 1)
            {Handheld.Vibrate(); }
            // Disabling the trigger keeps later contacts from starting the sequence again.
            transform.GetComponent<Collider>().enabled = false;
			cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;

			if (brizgi) 
				Instantiate(brizgi, new Vector3(other.transform.position.x, transform.position.y + 0.3f, other.transform.position.z), Quaternion.identity);

			if (GetComponent<AudioSource>())
				GetComponent<AudioSource>().Play();
			
			tempCar.GetComponent<RCC_CarControllerV3>().canControl = false;
			tempCar.GetComponent<RCC_CarControllerV3>().KillEnginem();
      StartCoroutine(CEN(1.0f));
		}

	}

	IEnumerator CEN(float waitingTime) {
    
		yield return new WaitForSeconds(0.2f);
		cam.GetComponent<RCC_Camera>().playerCar = null;
		tempCar.GetComponent<Toplenie>().enabled = true;
		tempCar.GetComponent<Rigidbody>().isKinematic = true;
// An interstitial ad is shown only when both ad preferences are 0.
if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0) {
                UM_AdManager.ShowInterstitialAd();
         }
		yield return new WaitForSeconds(1.5f);
		tempCar.GetComponent<Rigidbody>().isKinematic = false;
		tempCar.GetComponent<Toplenie>().enabled = false;
		
		tempCar.GetComponent<Rigidbody>().drag=20;
		// Drag steps from 20 down to 2, one value per 0.2 s, which is 19 steps or 3.8 s.
		for (int i = 20; i > 1; i--)
		{
		yield return new WaitForSeconds(0.2f);
		tempCar.GetComponent<Rigidbody>().drag=i;
		}
		
		// The tutorial scene waits 3 s longer before reloading.
		if(Application.loadedLevelName.Equals("tutorial"))yield return new WaitForSeconds(3.0f);
		Application.LoadLevelAsync(Application.loadedLevelName);
	
	}

}
