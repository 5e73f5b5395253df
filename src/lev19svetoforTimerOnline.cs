/*
 * Online start light that runs the same three stages as lev19svetofor, then sets canControl true
 * on every car in the scene. Three seconds later it hides the sprites and destroys this object's
 * whole root.
 */
using UnityEngine;
using System.Collections;

public class lev19svetoforTimerOnline : MonoBehaviour {
	public GameObject svetofor;
	public UILabel timer;
	public int seconds;
	
	float firstDelay;
	float secondDelay;



	private GameManager GM;

	void Awake ()
	{
	}

	void Start ()
	{


		svetofor.GetComponent<UISprite>().fillAmount = 0f;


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
		
		// This releases the cars that GameManagerOnline.Spawn created with canControl false. The
		// delays come from local Random.Range calls, so two clients need not reach this point at
		// the same moment.
		RCC_CarControllerV3[] racers = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];

        foreach (RCC_CarControllerV3 racer in racers)
        {
            if (racer.GetComponent<RCC_CarControllerV3>())
                racer.GetComponent<RCC_CarControllerV3>().canControl = true;
        }
        

		yield return new WaitForSeconds(3f);
		svetofor.GetComponent<UISprite>().enabled = false;
		this.GetComponent<UISprite>().enabled = false;
		Destroy(transform.root.gameObject);
    }
}
