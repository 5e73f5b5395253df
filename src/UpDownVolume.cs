/*
 * Plays the AudioSource unless the "MUS" preference is 1, then fades the assigned source up from
 * silence.
 */
using UnityEngine;

public class UpDownVolume : MonoBehaviour {
	private float vol=0;
	public AudioSource aud;
	public float Tovol=1.0f;
	// Use this for initialization
	void Awake () {
		vol=0f;
        if (PlayerPrefs.GetInt("MUS") == 1)
        {
            GetComponent<AudioSource>().enabled = false;
        }
        else {
            GetComponent<AudioSource>().enabled = true;
            GetComponent<AudioSource>().Play();
        }

	}
	void FixedUpdate () {
		aud.volume=vol;
		// Rises 0.005 per fixed step, so it may end one step above Tovol.
		if (vol<Tovol)
		{	vol+=0.005f;
			}
		
		}

}
