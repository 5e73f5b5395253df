/*
 * The script counts myTimer down each frame and writes its whole seconds within the current minute
 * to myLabel.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {

    public UILabel myLabel;
    public float myTimer = 20;

    void Update()
    {
        if (myTimer > 0)
        {
            myTimer -= Time.deltaTime;

            // For example, 75.4 gives minutes 1 and seconds 15, so the label shows 15.
            int minutes = Mathf.FloorToInt(myTimer / 60F);
            int seconds = Mathf.FloorToInt(myTimer - minutes * 60);

            myLabel.text = "" + seconds;

            // Running out restarts the count from 10, so it repeats indefinitely.
            if (myTimer < 0)
            {
                myTimer = 10;
            }
        }
    }
}
