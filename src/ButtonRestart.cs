/*
 * On press, it counts restarts in PlayerPrefs "RestBtn". When the count passes 3, it shows an
 * interstitial ad and resets the count to 0. It disconnects Photon if connected, then reloads the
 * active scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonRestart : MonoBehaviour {
	void OnPress(bool d) {
		
		if(d) 
        {	
            PlayerPrefs.SetInt("RestBtn",PlayerPrefs.GetInt("RestBtn") + 1);
			// The counter starts at 0 when missing, so presses 1, 2 and 3 pass and the fourth
			// press (count 4) shows the ad.
			if(PlayerPrefs.GetInt("RestBtn") > 3){
				UM_AdManager.ShowInterstitialAd();
				print("rekl");
				PlayerPrefs.SetInt("RestBtn",0);
			}
            if (PhotonNetwork.connectionState == ConnectionState.Connected) {
				PhotonNetwork.Disconnect();
			}
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
	}
	}
