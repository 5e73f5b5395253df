/*
 * ButtonMenu leaves the race: it disconnects from Photon if connected and loads the "menu" scene.
 * ButtonContinue closes the UISettingsCar panel.
 */
using UnityEngine;

public class CarPitsLowBtn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
    private void OnPress(bool d)
    {
        if (d)
        {
            if (gameObject.name.Equals("ButtonMenu"))
            {
                if (PhotonNetwork.connectionState == ConnectionState.Connected)
                {
                    PhotonNetwork.Disconnect();
                }

                // Time.timeScale survives scene loads, so it is reset here so that the menu does
                // not run at this scene's speed.
                Time.timeScale = 1;

                Application.LoadLevel("menu");
            }
            else if (gameObject.name.Equals("ButtonContinue"))
            {
                Destroy(GameObject.Find("UISettingsCar"));
            }
        }
    }

}
