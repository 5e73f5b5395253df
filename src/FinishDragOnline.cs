/*
 * A car entering this finish trigger ends an online drag race. A "FinishedOnline" object is
 * spawned over Photon and the line hides itself. A coroutine then stops every car in stages, may
 * show an interstitial ad, and opens the win or lose screen. Finally it removes all the cars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinishDragOnline : MonoBehaviour
{
    private GameObject cam;
    private GameObject tempCar;
    private GameObject tempCar2;
    private RGSK.RaceManager RM;
    public bool Started = false;
    public bool Finished = false;
   
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // PhotonNetwork.Instantiate creates the object for every client in the room, not just
        // locally.
        PhotonNetwork.Instantiate("FinishedOnline", new Vector3(0,0,0), Quaternion.identity, 0);
        // Turning off the collider means only the first car to enter triggers the finish.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<Renderer>().enabled = false;
        cam = GameObject.FindGameObjectWithTag("PlayerCamera");
        // The entering collider's root must carry a PhotonView. If it belongs to this client, the
        // local player reached the line first and wins.
        if (other.transform.root.GetComponent<PhotonView>().isMine)
        {
            StartCoroutine(CEN("win"));
        }
        else
        {
            StartCoroutine(CEN("lose"));
        }
    }

    IEnumerator CEN(string t)
    {
        cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;
        cam.GetComponent<RCC_Camera>().playerCar = null;
        // The car list is captured once, and every later stage acts on that same set.
        RCC_CarControllerV3[] cars = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];

        foreach (RCC_CarControllerV3 c in cars)
        {
            c.KillEnginem();
        }
        // Stopping is staged: engines are killed first, then a light brake after 0.5 s. After one
        // more second, control is removed and full brake is applied.
        yield return new WaitForSeconds(0.5f);

        foreach (RCC_CarControllerV3 c in cars)
        {
            c.brakeInput = 0.01f;
        }
        yield return new WaitForSeconds(1);

        foreach (RCC_CarControllerV3 c in cars)
        {
            c.canControl = false;
        }
        foreach (RCC_CarControllerV3 c in cars)
        {
            c.brakeInput = 1f;
        }

        // GetInt returns 0 for missing keys, so the ad is shown unless either preference has been
        // set to a non-zero value.
        if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
        {
            UM_AdManager.ShowInterstitialAd();
        }
        if (t.Equals("lose"))
        {
            Instantiate(Resources.Load("UIRootEndLevelRaceLOOSEDRAG"));
        }
        else
        {
            Instantiate(Resources.Load("UIRootEndLevelRaceOnline"));
        }
        yield return new WaitForSeconds(2.5f);
        // Cars are destroyed locally 2.5 s after the end screen appears, including other players'
        // copies.
        foreach (RCC_CarControllerV3 c in cars)
        {
            Destroy(c.gameObject);
        }
    }
}
