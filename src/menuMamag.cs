/*
 * Sets app-wide runtime options and, on a first run only, seeds starting money and per-car tuning
 * values. Awake sets the frame-rate target and screen sleep. Start checks the "started" flag in
 * ObscuredPrefs and writes money and RP there, and the tuning for cars 1 to 10 into plain
 * PlayerPrefs. It then sets the flag so later runs skip the block.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class menuMamag : MonoBehaviour
{
	void Awake()
	{
	    // Requests 60 frames per second, and the next line keeps the device screen from dimming or
	    // locking while the game runs.
	    Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	// Use this for initialization
	void Start ()
	{
		// An unset ObscuredPrefs key reads 0, so only a store without the flag takes this path,
		// and it then overwrites any existing car values.
		if(ObscuredPrefs.GetInt("started")==0)
		{
			ObscuredPrefs.SetInt("PlayerMoney", 50000);
			ObscuredPrefs.SetInt("PlayerRP", 0);
			PlayerPrefs.SetInt("CarEngine1", 2010);
			PlayerPrefs.SetInt("CarEngine2", 2000);
			PlayerPrefs.SetInt("CarEngine3", 3000);
			PlayerPrefs.SetInt("CarEngine4", 3500);
			PlayerPrefs.SetInt("CarEngine5", 4600);
			PlayerPrefs.SetInt("CarEngine6", 3700);
			PlayerPrefs.SetInt("CarEngine7", 3800);
			PlayerPrefs.SetInt("CarEngine8", 3900);
			PlayerPrefs.SetInt("CarEngine9", 4000);
			PlayerPrefs.SetInt("CarEngine10", 4200);
			
			PlayerPrefs.SetFloat("CarGearbox1", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox2", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox3", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox4", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox5", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox6", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox7", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox8", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox9", 0.25f);
			PlayerPrefs.SetFloat("CarGearbox10", 0.25f);
			
			PlayerPrefs.SetFloat("CarSuspension1", 0.195f);
			PlayerPrefs.SetFloat("CarSuspension2", 0.2f);
			PlayerPrefs.SetFloat("CarSuspension3", 0.24f);
			PlayerPrefs.SetFloat("CarSuspension4", 0.26f);
			PlayerPrefs.SetFloat("CarSuspension5", 0.24f);
			PlayerPrefs.SetFloat("CarSuspension6", 0.3f);
			PlayerPrefs.SetFloat("CarSuspension7", 0.32f);
			PlayerPrefs.SetFloat("CarSuspension8", 0.34f);
			PlayerPrefs.SetFloat("CarSuspension9", 0.36f);
			PlayerPrefs.SetFloat("CarSuspension10", 0.38f);
			
			PlayerPrefs.SetFloat("CarTyres1", 0.2f);
			PlayerPrefs.SetFloat("CarTyres2", 0.2f);
			PlayerPrefs.SetFloat("CarTyres3", 0.3f);
			PlayerPrefs.SetFloat("CarTyres4", 0.4f);
			PlayerPrefs.SetFloat("CarTyres5", 0.2f);
			PlayerPrefs.SetFloat("CarTyres6", 0.5f);
			PlayerPrefs.SetFloat("CarTyres7", 0.55f);
			PlayerPrefs.SetFloat("CarTyres8", 0.6f);
			PlayerPrefs.SetFloat("CarTyres9", 0.65f);
			PlayerPrefs.SetFloat("CarTyres10", 0.7f);
			// Written last, after every default, so the block counts as done only once all values
			// have been set.
			ObscuredPrefs.SetInt("started",1);
		}
	}
}
