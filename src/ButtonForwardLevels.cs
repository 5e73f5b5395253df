/*
 * Forward button for the same level-select page chain as ButtonBackMenu, PanelLevels1 to
 * PanelLevels17. On each press it plays a click sound, finds the first active page in the order 1
 * to 16 and shows the next one. When PanelLevels17 is active, no branch matches, so only the sound
 * plays and the last page stays.
 */
using UnityEngine;

public class ButtonForwardLevels : MonoBehaviour
{
	public GameObject PanelLevels1,PanelLevels2,PanelLevels3,PanelLevels4,PanelLevels5,PanelLevels6,PanelLevels7,PanelLevels8,
		PanelLevels9,PanelLevels10,PanelLevels11,PanelLevels12,PanelLevels13,PanelLevels14,PanelLevels15,PanelLevels16,PanelLevels17;
	
	public GameObject soundBman;
	
	/// <summary>
	/// Acts only on press-down (d true). The first active page in the chain decides the single
	/// transition made per press.
	/// </summary>
	private void OnPress(bool d) 
    {
        if(d) 
        {
            // Plays on every press, including when page 17 is active and nothing else changes.
            soundBman.GetComponent<AudioSource>().Play();

			
			// For pages 1 to 8, each branch hides all of pages 1 to 10 except the target, then
			// shows the target. For example, with page 3 active, pages 10, 9, 8, 7, 6, 1, 3, 2 and
			// 5 are hidden and page 4 is shown. Pages 11 to 17 are left alone here.
			if(PanelLevels1.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels9.SetActive(false);
				PanelLevels8.SetActive(false);
				PanelLevels7.SetActive(false);
				PanelLevels6.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels3.SetActive(false);
			   PanelLevels4.SetActive(false);
				PanelLevels5.SetActive(false);
				PanelLevels2.SetActive(true);
			}
			else if(PanelLevels2.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels9.SetActive(false);
				PanelLevels8.SetActive(false);
				PanelLevels7.SetActive(false);
				PanelLevels6.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels4.SetActive(false);
				PanelLevels2.SetActive(false);
				PanelLevels5.SetActive(false);
				PanelLevels3.SetActive(true);
			}
			else if(PanelLevels3.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels9.SetActive(false);
				PanelLevels8.SetActive(false);
				PanelLevels7.SetActive(false);
				PanelLevels6.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels3.SetActive(false);
				PanelLevels2.SetActive(false);
				PanelLevels5.SetActive(false);
				PanelLevels4.SetActive(true);
			}
			else if(PanelLevels4.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels9.SetActive(false);
				PanelLevels8.SetActive(false);
				PanelLevels7.SetActive(false);
				PanelLevels6.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels3.SetActive(false);
				PanelLevels2.SetActive(false);
				PanelLevels4.SetActive(false);
				PanelLevels5.SetActive(true);
			}
			else if(PanelLevels5.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels9.SetActive(false);
				PanelLevels8.SetActive(false);
				PanelLevels7.SetActive(false);
				PanelLevels5.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels3.SetActive(false);
				PanelLevels2.SetActive(false);
				 PanelLevels4.SetActive(false);
				PanelLevels6.SetActive(true);
			}
			else if(PanelLevels6.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels9.SetActive(false);
				PanelLevels8.SetActive(false);
				PanelLevels6.SetActive(false);
				PanelLevels5.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels3.SetActive(false);
				PanelLevels2.SetActive(false);
				PanelLevels4.SetActive(false);
				PanelLevels7.SetActive(true);
			}
			else if(PanelLevels7.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels9.SetActive(false);
				PanelLevels7.SetActive(false);
				PanelLevels6.SetActive(false);
				PanelLevels5.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels3.SetActive(false);
				PanelLevels2.SetActive(false);
				 PanelLevels4.SetActive(false);
				PanelLevels8.SetActive(true);
			}
			else if(PanelLevels8.activeInHierarchy)
			{
				PanelLevels10.SetActive(false);
				PanelLevels8.SetActive(false);
				PanelLevels7.SetActive(false);
				PanelLevels6.SetActive(false);
				PanelLevels5.SetActive(false);
				PanelLevels1.SetActive(false);
				 PanelLevels3.SetActive(false);
				PanelLevels2.SetActive(false);
				 PanelLevels4.SetActive(false);
				PanelLevels9.SetActive(true);
			}
			else if(PanelLevels9.activeInHierarchy)
			{
				
				PanelLevels9.SetActive(false);
				 PanelLevels10.SetActive(true);
			}
			else if(PanelLevels10.activeInHierarchy)
			{
				
				PanelLevels10.SetActive(false);
				 PanelLevels11.SetActive(true);
			}
			else if(PanelLevels11.activeInHierarchy)
			{
				
				PanelLevels11.SetActive(false);
				 PanelLevels12.SetActive(true);
			}
			else if(PanelLevels12.activeInHierarchy)
			{
				
				PanelLevels12.SetActive(false);
				 PanelLevels13.SetActive(true);
			}
			else if(PanelLevels13.activeInHierarchy)
			{
				
				PanelLevels13.SetActive(false);
				 PanelLevels14.SetActive(true);
			}
			else if(PanelLevels14.activeInHierarchy)
			{
				
				PanelLevels14.SetActive(false);
				 PanelLevels15.SetActive(true);
			}
			else if(PanelLevels15.activeInHierarchy)
			{
				
				PanelLevels15.SetActive(false);
				 PanelLevels16.SetActive(true);
			}
			else if(PanelLevels16.activeInHierarchy)
			{
				
				PanelLevels16.SetActive(false);
				 PanelLevels17.SetActive(true);
			}
			

			
		}
	}

}
