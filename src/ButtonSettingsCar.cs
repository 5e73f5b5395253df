/*
 * A press spawns the settings panel from the "UIsettingsCar" resource when none exists and
 * destroys it when it does; Escape acts as a press.
 */
using UnityEngine;

public class ButtonSettingsCar : MonoBehaviour
{
    private GameObject UIset;
    public void OnPress(bool d)
    {
        if (d)
        {
            if (UIset == null)
            {
                UIset = Instantiate(Resources.Load("UIsettingsCar")) as GameObject;
                // CarPitsLowBtn finds and destroys the panel by this exact name.
                UIset.name = "UISettingsCar";
            }
            else
            {
                Destroy(UIset.gameObject);
            }

        }
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnPress(true);
        }
    }
}
