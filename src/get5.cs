/*
 * At Awake, disables this object's BoxCollider for one of three named objects: 09 once Get5000 is
 * nonzero, 01 once ShowAd is nonzero, and 08 once all ten carNbuyed prefs equal 1. RemoveCollider
 * disables it on demand.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class get5 : MonoBehaviour {

	public void Awake()
	{
		if(ObscuredPrefs.GetInt("Get5000") != 0 && this.name.Equals("09") == true)
		{
			GetComponent<BoxCollider>().enabled = false;
		}
		else
			
			if(PlayerPrefs.GetInt("ShowAd") != 0 && this.name.Equals("01") == true)
			{
				GetComponent<BoxCollider>().enabled = false;
			} 

			else
				
				if(PlayerPrefs.GetInt("car1buyed") == 1 && PlayerPrefs.GetInt("car2buyed") == 1 && PlayerPrefs.GetInt("car3buyed") == 1
					&& PlayerPrefs.GetInt("car4buyed") == 1 && PlayerPrefs.GetInt("car5buyed") == 1 && PlayerPrefs.GetInt("car6buyed") == 1
					&& PlayerPrefs.GetInt("car7buyed") == 1 && PlayerPrefs.GetInt("car8buyed") == 1 && PlayerPrefs.GetInt("car9buyed") == 1 && PlayerPrefs.GetInt("car10buyed") == 1 && this.name.Equals("08") == true)
				{
					GetComponent<BoxCollider>().enabled = false;
				}
		}

	public void RemoveCollider(){

		GetComponent<BoxCollider>().enabled = false;
	}
}
