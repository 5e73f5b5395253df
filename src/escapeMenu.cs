/*
 * Escape quits the app. On quit, ShowAdpressed is reset to 0 and AdsTime to -100 in PlayerPrefs.
 */
using UnityEngine;

public class escapeMenu : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    private void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("ShowAdpressed", 0);
        PlayerPrefs.SetInt("AdsTime", -100);
    }
}
