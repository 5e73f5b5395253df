/*
 * Destroys its own GameObject on enable once the PlayerPrefs flag ButtonGet10000 equals 1.
 */
using UnityEngine;

public class ButtonGet10000start : MonoBehaviour 
{
	private void OnEnable()
	{if(PlayerPrefs.GetInt("ButtonGet10000") == 1){Destroy(this.gameObject);}}
}
