/*
 * When OnPress arrives with true, plays soundBman's AudioSource if one is assigned, then opens an
 * external store URL. A false call does nothing.
 */
using UnityEngine;
using RGSK;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FullVer : MonoBehaviour
{

    public GameObject soundBman;

    // Use this for initialization
    void Start()
    {
    }

    void OnPress(bool d)
    {
        if (d)
        {
            if (soundBman)
            {
                soundBman.GetComponent<AudioSource>().Play();
            }
            Application.OpenURL("market://details?id=com.example.fullversion");
        }
    }
}
