/*
 * Handles presses on menu and race buttons, choosing what each press does from the GameObject's
 * name. OnPress plays an optional click sound and may show the load panel. It then runs exactly
 * one branch of an else-if chain. That branch may leave the Photon session and load a scene
 * directly, ask the zagr component on the load panel to start a level, spawn a prefab when no car
 * key is set, or play a local sound. Update sends Escape on the two back buttons into the same
 * OnPress path. After the branch, a closing step hides the button's parent, or the shop panel for
 * the shop back button, so the name and the inspector fields together decide the whole outcome.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevelAssync : MonoBehaviour
{
	/// <summary>
	/// Scene name handed to StartLev by most branches and to SceneManager.LoadScene by ButtonMenon;
	/// ButtonNext overwrites it at press time. If it is left empty, the closing step does not hide
	/// the parent.
	/// </summary>
	public string levelName;
	/// <summary>
	/// Panel shown while a level starts; the Restart, ButtonLevels, play, ButtonNext and default
	/// branches read its zagr component without a null check, so for those buttons it must be
	/// assigned and carry one.
	/// </summary>
	public GameObject loadPanel;
	/// <summary>
	/// Optional; when assigned, its AudioSource plays at the start of every press.
	/// </summary>
	public GameObject soundBman;
	/// <summary>
	/// Hidden instead of the parent when ButtonBackShop is pressed, and only when assigned; no
	/// other button reads it.
	/// </summary>
	public GameObject panelShop;

	/// <summary>
	/// Only the two back buttons listen for Escape. GetKeyDown is true only on the frame the key goes
	/// down, so holding it presses once.
	/// </summary>
	private void Update()
	{
		if(this.name.Equals("ButtonBack") ||  this.name.Equals("ButtonBackShop"))
		{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		OnPress(true);
		}
		}
	}

	/// <summary>
	/// Receives true when the button goes down and false when it is released; only true does
	/// anything, so one click acts once. Update passes true directly for Escape.
	/// </summary>
	void OnPress(bool d)
	{
		if (d)
		{
		   if(this.soundBman)
		   soundBman.GetComponent<AudioSource>().Play();

		   // The play, multiplayer and freeride buttons are left out here because their branch
		   // opens the panel itself, and only once the car check passes. Other buttons with a
		   // panel assigned show it before their branch runs, including ones like ButtonMenon that
		   // then load the scene directly.
		   if(this.loadPanel &&  !this.name.Contains("ButtonPlay") && !this.name.Equals("ButtonMultiplayer") && !this.name.Equals("ButtonFreeride"))
			loadPanel.SetActive(true);

			// Stores 1 under the button's own name; nothing in this class reads it back, and the
			// press then falls through to the default branch and calls StartLev.
			if(this.loadPanel &&  this.name.Equals("ButtonGet10000"))
			PlayerPrefs.SetInt("ButtonGet10000",1);

			// Disconnects first when connected, then loads levelName through SceneManager rather
			// than through zagr. LoadScene completes on the next frame, so the closing step at the
			// end still runs.
			if(this.name.Equals("ButtonMenon")){

			if(PhotonNetwork.connectionState == ConnectionState.Connected)
			{
			PhotonNetwork.Disconnect();
			}

			SceneManager.LoadScene(levelName);
			}
			else if(this.name.Equals("ButtonRestOnl"))
			{
			// Reloads the running scene by its build index rather than by levelName, after
			// disconnecting when connected.
			if(PhotonNetwork.connectionState == ConnectionState.Connected)
			{
			PhotonNetwork.Disconnect();
			}

			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

			}
			else if(this.name.Contains("Restart"))
			{
                // Restart buttons also disconnect when connected, but restart through StartLev
                // with the current scene's name, so the reload goes through zagr like other level
                // starts.
                if (PhotonNetwork.connectionState == ConnectionState.Connected)
                {
                    PhotonNetwork.Disconnect();
                }

                loadPanel.GetComponent<zagr>().StartLev(
			Application.loadedLevelName);
			}
			else if(this.name.Contains("ButtonLevels"))
			{
			 // Starts the scene named "levels" whatever levelName holds; since Contains is used,
			 // any name containing ButtonLevels lands here.
			 loadPanel.GetComponent<zagr>().StartLev("levels");
			}
			else if(this.name.Contains("ButtonPlay") || this.name.Contains("ButtonMultiplayer") || this.name.Contains("ButtonFreeride"))
			{

			// Blocks play when none of the listed car keys is set. Unset keys read as 0, so on a
			// first run the prompt always shows.
			if(PlayerPrefs.GetInt("car1buyed")==0 && PlayerPrefs.GetInt("car2buyed")==0 && PlayerPrefs.GetInt("car3buyed")==0 && PlayerPrefs.GetInt("car4buyed")==0 && PlayerPrefs.GetInt("car5buyed")==0)
			{
			// Spawns the UIRootNeedCar prefab from Resources; the load panel and the parent are
			// left as they are, so the menu stays visible behind it.
			Instantiate(Resources.Load("UIRootNeedCar"));
			}
			else
			{
			// The panel opens here rather than at the top of the press. The parent is hidden
			// directly at the end of this block because the closing step skips these exact names.
			this.loadPanel.SetActive(true);

			loadPanel.GetComponent<zagr>().StartLev(levelName);

			this.transform.parent.gameObject.SetActive(false);
			}

			}
			else if(this.name.Contains("ButtonNext"))
			{
             // Maps the loaded scene levelN to levelN+1 for N from 1 to 100; for example, in
             // level7 levelName becomes level8. In any scene outside that list the inspector value
             // is kept, so the button starts whatever level it was set to.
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

			  // The new name is stored on the component itself, so the closing step sees a
			  // non-empty levelName and hides the parent.
			  loadPanel.GetComponent<zagr>().StartLev(levelName);
			}
			else if(this.name.Contains("raceon"))
			{
			// Plays a sound on this object itself, not on soundBman, and loads nothing; the parent
			// is still hidden below if levelName is set.
			GetComponent<AudioSource>().Play();
			}
			else
			{
			// Every other name, including ButtonGet10000 and ButtonBackShop, starts the inspector
			// levelName through zagr.
			loadPanel.GetComponent<zagr>().StartLev(levelName);
			}


	        // Hides the parent after any branch with a non-empty levelName, except for the exact
	        // names ButtonPlay, ButtonMultiplayer and ButtonFreeride. Their branch already hid it
	        // on success and must keep it shown when the prefab is spawned instead. ButtonBackShop
	        // always falls through to the second check, which hides panelShop when that field is
	        // assigned.
	        if(!levelName.Equals(string.Empty) && !this.name.Equals("ButtonPlay") && !this.name.Equals("ButtonMultiplayer") && !this.name.Equals("ButtonFreeride") && !this.name.Equals("ButtonBackShop"))
	        this.transform.parent.gameObject.SetActive(false);

             else if(this.name.Equals("ButtonBackShop") && this.panelShop)
             panelShop.SetActive(false);
		}
	}
}
