/*
 * Ends a level when an object tagged Player enters this trigger. It plays a sound, disables its
 * own collider so the sequence starts only once, and runs the CEN coroutine. CEN cancels pending
 * Invoke calls on every lev19svetoforTimer and sets the camera to TPShigher with no playerCar. It
 * calls KillEnginem, brakes by speed and then takes control away. Afterwards it may show an
 * interstitial ad, opens the end-level UI and removes the dashboards. It destroys the car and
 * loads the menu about four seconds after entry.
 */
using UnityEngine;
using System.Collections;

public class tRIGGERtOmENU : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {

        // Looked up on every entry, before the tag check, and used later by CEN.
        cam = GameObject.FindGameObjectWithTag("PlayerCamera");

        if (other.transform.tag.Equals("Player"))
        {
            // The root object is stored so the whole car is braked and later destroyed, not just
            // the collider that touched the trigger.
            tempCar = other.transform.root.gameObject;



            GetComponent<AudioSource>().Play();

            transform.GetComponent<Collider>().enabled = false;
            StartCoroutine(CEN(1f));
        }



    }


    GameObject tempCar;

    GameObject cam;

    IEnumerator CEN(float waitingTime)
    {

        lev19svetoforTimer[] timers = FindObjectsOfType(typeof(lev19svetoforTimer)) as lev19svetoforTimer[];

        foreach (lev19svetoforTimer timer in timers)
        {
           timer.CancelInvoke();
        }

        cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;
        cam.GetComponent<RCC_Camera>().playerCar = null;
        tempCar.GetComponent<RCC_CarControllerV3>().KillEnginem();

        yield return new WaitForSeconds(0.5f);

        // Speed in km/h is m/s times 3.6, and faster cars brake harder. At 7 m/s the car moves at
        // 25.2 km/h, which falls in the over-20 band and gets 0.7.
        if (tempCar.GetComponent<Rigidbody>().velocity.magnitude * 3.6f > 30f)
        {
            tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 1;
        }
        else if (tempCar.GetComponent<Rigidbody>().velocity.magnitude * 3.6f > 20f)
        {
            tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 0.7f;

        }
        else if (tempCar.GetComponent<Rigidbody>().velocity.magnitude * 3.6f > 10f)
        {
            tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 0.3f;

        }
        else
        {

            tempCar.GetComponent<RCC_CarControllerV3>().brakeInput = 0.1f;

        }

        yield return new WaitForSeconds(1f);

        tempCar.GetComponent<RCC_CarControllerV3>().canControl = false;
        

        // The ad shows only when both keys are 0, which includes keys never saved.
        if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
        {


            UM_AdManager.ShowInterstitialAd();

        }

        Instantiate(Resources.Load("UIRootEndLevel"));

        yield return new WaitForSeconds(1f);


        RCC_NGUIDashboardDisplay[] dashboards = FindObjectsOfType(typeof(RCC_NGUIDashboardDisplay)) as RCC_NGUIDashboardDisplay[];

        foreach (RCC_NGUIDashboardDisplay dashboard in dashboards)
        {
            Destroy(dashboard.gameObject);
        }

        yield return new WaitForSeconds(1.5f);

        Destroy(tempCar);

        // The menu loads once the finish is over, as the load ends this scene and the sequence.
        Application.LoadLevelAsync("menu");
     
    }



}
