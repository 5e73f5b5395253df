/*
 * Drives a level-loading button that is either live or disabled for good, depending on a value
 * stored under the current scene's name. Start reads that integer, and if it is below 1 it greys
 * the label and a sprite, hides the znak object, switches off TC and removes this script, so
 * neither a press nor Escape reaches OnPress. Otherwise OnPress plays an optional click and calls
 * an interstitial ad on level70. It then opens the load panel and picks the target level: the next
 * numbered level for ButtonNext, or levelName for any other name. It hands that name to the zagr
 * component and hides the button's parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevelAssyncLoose : MonoBehaviour
{
	/// <summary>
	/// Target scene for names other than ButtonNext; ButtonNext replaces it at press time when the
	/// loaded scene is one of level1 to level100.
	/// </summary>
	public string levelName;
	/// <summary>
	/// Shown on every press without a null check, and it must carry a zagr component.
	/// </summary>
	public GameObject loadPanel;
	/// <summary>
	/// Optional; its AudioSource plays first on every press.
	/// </summary>
	public GameObject soundBman;

	/// <summary>
	/// label, znak and TC are touched only when Start disables the button.
	/// </summary>
	public UILabel label;
	public GameObject znak;
	public TweenScale TC;
	/// <summary>
	/// Runs once before the first Update, so a button disabled here never handles a press or an
	/// Escape.
	/// </summary>
	void Start()
	{
	  // Unset keys read as 0, so a scene with no stored value disables the button; for example, a
	  // first visit to level5 with no "level5" key. Any value of 1 or more leaves it active.
	  if(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) < 1)
		{
         // Turning off the collider stops the button receiving presses. The grey comes from the
         // UIButton's own disabledColor, so the label and sprite match its disabled look.
         GetComponent<Collider>().enabled = false;
		 this.label.color = GetComponent<UIButton>().disabledColor;
		 this.znak.SetActive(false);
		 // The sprite on TC's object is greyed first, then TC is disabled so it stops updating.
		 TC.transform.GetComponent<UISprite>().color =  GetComponent<UIButton>().disabledColor;
		 TC.enabled = false;
		 // Removes only this script, at the end of the frame; the GameObject and the greyed
		 // visuals stay, and Update no longer runs, so Escape is ignored too.
		 Destroy(this);
		}
	}
	private void Update()
	{
		// Only "ButtonBack" reacts to Escape here, once each time the key goes down.
		if(this.name.Equals("ButtonBack"))
		{
		// Escape runs the full press, including the ad call on level70 and the level start.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		OnPress(true);
		}
		}
	}

	/// <summary>
	/// Only the press-down call, true, acts; Update reuses it for Escape by passing true.
	/// </summary>
	void OnPress(bool d)
	{
		if (d)
		{
		   // The click plays before any ad call or level start.
		   if(this.soundBman)
		   soundBman.GetComponent<AudioSource>().Play();

		   // On level70 an interstitial ad is shown as well; the load panel opens on every level
		   // so that the level below can load.
		   if(Application.loadedLevelName.Equals("level70"))
		   {
		   UM_AdManager.ShowInterstitialAd();
		   }
		   // Shown before the branch below, whatever the scene, so it is already visible when
		   // StartLev is called.
		   loadPanel.SetActive(true);

           // Uses the same mapping as the other level button: levelN becomes levelN+1 for N from 1
           // to 100, so level70 goes to level71 after the ad call above. In a scene outside that
           // list the inspector levelName is used unchanged, so a button placed there starts
           // whatever it was set to.
           if(this.name.Contains("ButtonNext"))
			{
             if(Application.loadedLevelName.Equals("level1"))
              {
				levelName="level2";
			  }
			  else if(Application.loadedLevelName.Equals("level2"))
			  {
				levelName="level3";
			  }
			  else if(Application.loadedLevelName.Equals("level3"))
			  {
				levelName="level4";
			  }
			  else if(Application.loadedLevelName.Equals("level4"))
			  {
				levelName="level5";
			  }
			  else if(Application.loadedLevelName.Equals("level5"))
			  {
				levelName="level6";
			  }
			  else if(Application.loadedLevelName.Equals("level6"))
			  {
				levelName="level7";
			  }
			  else if(Application.loadedLevelName.Equals("level7"))
			  {
				levelName="level8";
			  }
			  else if(Application.loadedLevelName.Equals("level8"))
			  {
				levelName="level9";
			  }
			 else if(Application.loadedLevelName.Equals("level9"))
			 {
				levelName="level10";
			 }
			 else if(Application.loadedLevelName.Equals("level10"))
			 {
				levelName="level11";
			 }
			 else if(Application.loadedLevelName.Equals("level11"))
			 {
				levelName="level12";
			 }
			 
			 else if(Application.loadedLevelName.Equals("level12"))
			 {
				levelName="level13";
			 }
			 else if(Application.loadedLevelName.Equals("level13"))
			 {
				levelName="level14";
			 }
			 else if(Application.loadedLevelName.Equals("level14"))
			 {
				levelName="level15";
			 }
			 else if(Application.loadedLevelName.Equals("level15"))
			 {
				levelName="level16";
			 }
			 else if(Application.loadedLevelName.Equals("level16"))
			 {
				levelName="level17";
			 }
			 else if(Application.loadedLevelName.Equals("level17"))
			 {
				levelName="level18";
			 }
			 else if(Application.loadedLevelName.Equals("level18"))
			 {
				levelName="level19";
			 }
			 else if(Application.loadedLevelName.Equals("level19"))
			 {
				levelName="level20";
			 }
			 else if(Application.loadedLevelName.Equals("level20"))
			 {
				levelName="level21";
			 }
			 else if(Application.loadedLevelName.Equals("level21"))
			 {
				levelName="level22";
			 }
			 else if(Application.loadedLevelName.Equals("level22"))
			 {
				levelName="level23";
			 }
			 else if(Application.loadedLevelName.Equals("level23"))
			 {
				levelName="level24";
			 }
			  else if(Application.loadedLevelName.Equals("level24"))
			  {
				levelName="level25";
			  }
			  else if(Application.loadedLevelName.Equals("level25"))
			  {
				levelName="level26";
			  }
			  else if(Application.loadedLevelName.Equals("level26"))
			  {
				levelName="level27";
			  }
			  else if(Application.loadedLevelName.Equals("level27"))
			  {
				 levelName="level28";
			  }
			  else if(Application.loadedLevelName.Equals("level28"))
			  {
				 levelName="level29";
			  }
			  else if(Application.loadedLevelName.Equals("level29"))
			  {
				 levelName="level30";
			  }
			 else if(Application.loadedLevelName.Equals("level30"))
			 {
				levelName="level31";
			 }
			 else if(Application.loadedLevelName.Equals("level31"))
			 {
				 levelName="level32";
			 }
			 else if(Application.loadedLevelName.Equals("level32"))
			 {
				levelName="level33";
			 }
			 
			 else if(Application.loadedLevelName.Equals("level33"))
			 {
				levelName="level34";
			 }
			 else if(Application.loadedLevelName.Equals("level34"))
			 {
				levelName="level35";
			 }
			 else if(Application.loadedLevelName.Equals("level35"))
			 {
				levelName="level36";
			 }
			 else if(Application.loadedLevelName.Equals("level36"))
			 {
				levelName="level37";
			 }
			 else if(Application.loadedLevelName.Equals("level37"))
			 {
				levelName="level38";
			 }
			 else if(Application.loadedLevelName.Equals("level38"))
			 {
				levelName="level39";
			 }
			 else if(Application.loadedLevelName.Equals("level39"))
			 {
				levelName="level40";
			 }
			 else if(Application.loadedLevelName.Equals("level40"))
			 {
				levelName="level41";
			 }
			 else if(Application.loadedLevelName.Equals("level41"))
			  {
				levelName="level42";
			  }
			  else if(Application.loadedLevelName.Equals("level42"))
			  {
				levelName="level43";
			  }
			  else if(Application.loadedLevelName.Equals("level43"))
			  {
				levelName="level44";
			  }
			  else if(Application.loadedLevelName.Equals("level44"))
			  {
				levelName="level45";
			  }
			 else if(Application.loadedLevelName.Equals("level45"))
			 {
				levelName="level46";
			 }
			 else if(Application.loadedLevelName.Equals("level46"))
			 {
				levelName="level47";
			 }
			 else if(Application.loadedLevelName.Equals("level47"))
			 {
				levelName="level48";
			 }
			 else if(Application.loadedLevelName.Equals("level48"))
			 {
				levelName="level49";
			 }
			 else if(Application.loadedLevelName.Equals("level49"))
			 {
				levelName="level50";
			 }
			  else if(Application.loadedLevelName.Equals("level50"))
			  {
				levelName="level51";
			  }
			  else if(Application.loadedLevelName.Equals("level51"))
			  {
				levelName="level52";
			  }
			  else if(Application.loadedLevelName.Equals("level52"))
			  {
				levelName="level53";
			  }
			 else if(Application.loadedLevelName.Equals("level53"))
			 {
				levelName="level54";
			 }
			 else if(Application.loadedLevelName.Equals("level54"))
			 {
				levelName="level55";
			 }
			 else if(Application.loadedLevelName.Equals("level55"))
			 {
				levelName="level56";
			 }
			 else if(Application.loadedLevelName.Equals("level56"))
			 {
				levelName="level57";
			 }
			 else if(Application.loadedLevelName.Equals("level57"))
			 {
				levelName="level58";
			 }
			 else if(Application.loadedLevelName.Equals("level58"))
			 {
				levelName="level59";
			 }
			 else if(Application.loadedLevelName.Equals("level59"))
			 {
				levelName="level60";
			 }
			else if(Application.loadedLevelName.Equals("level60"))
			{
			 levelName="level61";
			}
			 else if(Application.loadedLevelName.Equals("level61"))
			 {
				levelName="level62";
			 }
			 else if(Application.loadedLevelName.Equals("level62"))
			 {
				levelName="level63";
			 }
			 else if(Application.loadedLevelName.Equals("level63"))
			 {
				levelName="level64";
			 }
			 else if(Application.loadedLevelName.Equals("level64"))
			 {
				levelName="level65";
			 }
			 else if(Application.loadedLevelName.Equals("level65"))
			 {
				levelName="level66";
			 }
			 else if(Application.loadedLevelName.Equals("level66"))
			 {
				levelName="level67";
			 }
			 else if(Application.loadedLevelName.Equals("level67"))
			 {
				levelName="level68";
			 }
			 else if(Application.loadedLevelName.Equals("level68"))
			 {
				levelName="level69";
			 }
			  else if(Application.loadedLevelName.Equals("level69"))
			  {
				levelName="level70";
			  }
			  else if(Application.loadedLevelName.Equals("level70"))
			  {
				levelName="level71";
			  }
			  else if(Application.loadedLevelName.Equals("level71"))
			  {
				levelName="level72";
			  }
			 else if(Application.loadedLevelName.Equals("level72"))
			 {
				levelName="level73";
			 }
			 else if(Application.loadedLevelName.Equals("level73"))
			 {
				levelName="level74";
			 }
			 else if(Application.loadedLevelName.Equals("level74"))
			 {
				levelName="level75";
			 }
			 else if(Application.loadedLevelName.Equals("level75"))
			 {
				levelName="level76";
			 }
			 else if(Application.loadedLevelName.Equals("level76"))
			 {
				levelName="level77";
			 }
			 else if(Application.loadedLevelName.Equals("level77"))
			 {
				levelName="level78";
			 }
			 else if(Application.loadedLevelName.Equals("level78"))
			 {
				levelName="level79";
			 }
			 else if(Application.loadedLevelName.Equals("level79"))
			 {
				levelName="level80";
			 }
			 else if(Application.loadedLevelName.Equals("level80"))
			 {
				levelName="level81";
			 }
			  else if(Application.loadedLevelName.Equals("level81"))
			  {
				levelName="level82";
			  }
			  else if(Application.loadedLevelName.Equals("level82"))
			  {
				levelName="level83";
			  }
			  else if(Application.loadedLevelName.Equals("level83"))
			  {
				levelName="level84";
			  }
			 else if(Application.loadedLevelName.Equals("level84"))
			 {
				levelName="level85";
			 }
			 else if(Application.loadedLevelName.Equals("level85"))
			 {
				levelName="level86";
			 }
			 else if(Application.loadedLevelName.Equals("level86"))
			 {
				levelName="level87";
			 }
			 else if(Application.loadedLevelName.Equals("level87"))
			 {
				levelName="level88";
			 }
			 else if(Application.loadedLevelName.Equals("level88"))
			 {
				levelName="level89";
			 }
			 else if(Application.loadedLevelName.Equals("level89"))
			 {
				levelName="level90";
			 }
			 else if(Application.loadedLevelName.Equals("level90"))
			 {
				levelName="level91";
			 }
			  else if(Application.loadedLevelName.Equals("level91"))
			  {
				levelName="level92";
			  }
			  else if(Application.loadedLevelName.Equals("level92"))
			  {
				levelName="level93";
			  }
			  else if(Application.loadedLevelName.Equals("level93"))
			  {
				levelName="level94";
			  }
			 else if(Application.loadedLevelName.Equals("level94"))
			 {
				levelName="level95";
			 }
			 else if(Application.loadedLevelName.Equals("level95"))
			 {
				levelName="level96";
			 }
			 else if(Application.loadedLevelName.Equals("level96"))
			 {
				levelName="level97";
			 }
			 else if(Application.loadedLevelName.Equals("level97"))
			 {
				levelName="level98";
			 }
			 else if(Application.loadedLevelName.Equals("level98"))
			 {
				levelName="level99";
			 }
			 else if(Application.loadedLevelName.Equals("level99"))
			 {
				levelName="level100";
			 }
			 else if(Application.loadedLevelName.Equals("level100"))
			 {
				levelName="level101";
			 }

			  // Hands the chosen name to the zagr component on the load panel.
			  loadPanel.GetComponent<zagr>().StartLev(levelName);
			}
			else
			{
			// Any name other than ButtonNext starts the inspector levelName as set.
			loadPanel.GetComponent<zagr>().StartLev(levelName);
			}


			// The parent is hidden after every press with no check on levelName, unlike the
			// closing step in LoadLevelAssync.
			this.transform.parent.gameObject.SetActive(false);
		}
	}
}
