/*
 * Runs the same three-stage light as lev19svetofor, but on green it gives control to every car and
 * starts a countdown from GameManager's seconds. T ticks once per second, colours the label, and
 * at zero blocks finishing through FinishEnter.canFin.
 */
using UnityEngine;
using System.Collections;

public class lev19svetoforTimer : MonoBehaviour {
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
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>(); 

		svetofor.GetComponent<UISprite>().fillAmount = 0f;


		// The limit is read once here, so later changes to GameManager.seconds do not affect this
		// countdown.
		seconds = GM.seconds;

		// Minutes and seconds, so 90 shows as "01:30".
		timer.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);

		firstDelay = Random.Range(1f,2f);
		secondDelay = Random.Range(1f,2f);
		StartCoroutine("S");
	}



	
	void T()
	{
		seconds--;

		// After the decrement, 10 down to 5 turns the label yellow and anything below 5 turns it
		// red; since seconds only falls, the colour never resets.
		if(seconds < 5){
			
			timer.color = Color.red;
			
		}
		
		else
			
			if(seconds < 11){
				
				timer.color = Color.yellow;
			}


		// On reaching zero, seconds is clamped at 0, finishing is blocked, and CancelInvoke stops
		// the repeating T calls.
		if(seconds < 1){
        
			seconds = 0;
		    GameObject.Find("FinishCollider").GetComponent<FinishEnter>().canFin = false;
        
			CancelInvoke();
        
		}
		
		timer.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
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
		
       
        RCC_CarControllerV3[] racers = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];

        foreach (RCC_CarControllerV3 racer in racers)
        {
            if (racer.GetComponent<RCC_CarControllerV3>())
                racer.GetComponent<RCC_CarControllerV3>().canControl = true;
        }
        


        // T first runs one second after green and then every second, so a limit of 90 shows 00:00
        // after 90 calls.
        InvokeRepeating("T",1,1);
		yield return new WaitForSeconds(3f);
		// Only the sprites are hidden here; the component stays alive so T keeps ticking.
		svetofor.GetComponent<UISprite>().enabled = false;
		this.GetComponent<UISprite>().enabled = false;
    }
}
