/*
 * On press, loads the level named after this object by passing the name to the load panel's zagr
 * component, then plays a sound and hides the parent menu.
 */
using UnityEngine;

public class LevelEnter : MonoBehaviour
{
    private string levelName;
    public GameObject loadPanel;
    public GameObject soundBman;

    public bool can = true;

    void Start()
    {

        levelName = this.name;
    }
    void OnPress(bool d)
    {
        if (can == true)
        {
            if (d == true)
            {

                // The object named level81 opens no level here; pressing it only shows an
                // interstitial ad.
                if (this.name.Equals("level81") == true)
                {


                    UM_AdManager.ShowInterstitialAd();


                }
                else
                {

                    soundBman.GetComponent<AudioSource>().Play();
                    loadPanel.SetActive(true);
                    loadPanel.GetComponent<zagr>().StartLev(levelName);
                    transform.parent.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // While can is false, a press only plays this object's own AudioSource and loads
            // nothing.
            if (d == true)
            {
                this.GetComponent<AudioSource>().Play();
            }
        }
    }
}
