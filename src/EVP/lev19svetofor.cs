/*
 * Runs a start-light sequence. Awake empties the svetofor sprite, then coroutine S fills it in
 * three stages and plays a sound at each stage. At the last stage it puts every RCC_Camera in
 * fastCam mode and sends StartRace to the object tagged GameManagerRace. Three seconds later it
 * hides the light's parent.
 */
using UnityEngine;
using System.Collections;

namespace EVP
{

	public class lev19svetofor : MonoBehaviour {
		public GameObject svetofor;
		float firstDelay;
		float secondDelay;
		// Use this for initialization
		void Awake ()
		{
			svetofor.GetComponent<UISprite>().fillAmount = 0f;
		}

		void Start ()
		{
			// Each gap between light stages is a random 1 to 2 seconds, so the race starts 3.5 to
			// 5.5 seconds after Start.
			firstDelay = Random.Range(1f,2f);
			secondDelay = Random.Range(1f,2f);
			StartCoroutine("S");
		}
		
		IEnumerator S()
		{
			yield return new WaitForSeconds(1.5f);
			GetComponent<AudioSource>().Play();
			svetofor.GetComponent<UISprite>().fillAmount = 0.3f;
			
			yield return new WaitForSeconds(firstDelay);
			GetComponent<AudioSource>().Play();
			
			svetofor.GetComponent<UISprite>().fillAmount = 0.67f;
			yield return new WaitForSeconds(secondDelay);
			GetComponent<AudioSource>().pitch = 0.8f;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().Play();
			
			svetofor.GetComponent<UISprite>().fillAmount = 1f;
            RCC_Camera[] cameras = FindObjectsOfType(typeof(RCC_Camera)) as RCC_Camera[];
            foreach (RCC_Camera camera in cameras)
            {
                camera.fastCam = true;
            }
            GameObject.FindGameObjectWithTag("GameManagerRace").SendMessage("StartRace");
            yield return new WaitForSeconds(3f);
			svetofor.transform.parent.gameObject.SetActive(false);
        }
	}

}
