/*
 * When a Player-tagged car enters this dirt trigger, the car fails. The phone may vibrate, a
 * splash and sound play, and the camera rises. Control and engine are cut. A coroutine then
 * freezes the car with Toplenie enabled and may show an ad. It releases the car with high drag
 * that eases off, and finally reloads the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dirtEnter : MonoBehaviour {
    private GameObject cam;
    private GameObject tempCar;
    public Transform brizgi;

    // Use this for initialization
    void Start () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        // The camera is looked up on every entry, before the tag check.
        cam = GameObject.FindGameObjectWithTag("PlayerCamera");

        if (other.transform.tag.Equals("Player"))
        {

                // The car is taken as the root of the collider that entered.
                tempCar = other.transform.root.gameObject;
            if (PlayerPrefs.GetInt("VIBRO") == 1)
            {
                Handheld.Vibrate();
            }

            transform.GetComponent<Collider>().enabled = false;
            cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;
            if (brizgi)
            {
                // The splash uses the car's x and z but this trigger's height plus 0.1, so it sits
                // just above the dirt surface.
                Instantiate(brizgi, new Vector3(other.transform.position.x, transform.position.y+0.1f, other.transform.position.z), Quaternion.identity);
            }
            if (transform.GetComponent<AudioSource>())
            {
                transform.GetComponent<AudioSource>().Play();
            }
            tempCar.GetComponent<RCC_CarControllerV3>().canControl = false;
            tempCar.GetComponent<RCC_CarControllerV3>().KillEnginem();
            StartCoroutine(CEN(1));
        }
    }
    IEnumerator CEN(float waitingTime)
    {
        yield return new WaitForSeconds(0.2f);
        cam.GetComponent<RCC_Camera>().playerCar = null;
        tempCar.GetComponent<Toplenie>().enabled = true;
        tempCar.GetComponent<Rigidbody>().isKinematic = true;
        tempCar.GetComponent<Rigidbody>().drag = 20;

        if(PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
        {
            UM_AdManager.ShowInterstitialAd();
        }

        yield return new WaitForSeconds(1.5f);

        tempCar.GetComponent<Rigidbody>().isKinematic = false;
        tempCar.GetComponent<Toplenie>().enabled = false;
        tempCar.GetComponent<Rigidbody>().drag = 20;
        // Drag steps down from 20 to 2, one step every 0.2 s, which makes 19 steps and about 3.8 s
        // before the reload.
        for (int i = 20; i > 1; i--)
        {
            yield return new WaitForSeconds(0.2f);
            tempCar.GetComponent<Rigidbody>().drag = i;
        }

        // The tutorial scene waits 3 s longer before reloading.
        if (Application.loadedLevelName.Equals("tutorial"))
        {
            yield return new WaitForSeconds(3);
        }
        // Reloading the same scene restarts the level.
        Application.LoadLevelAsync(Application.loadedLevelName);
    }
}
