/*
 * On press, loads and spawns the UIRootNickname prefab at (-100, -100, -100), but only if no
 * object tagged NickNamePanel exists.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class NickNameBTN : MonoBehaviour {

	void OnPress (bool d)
	{
		if (d) {
			if (!GameObject.FindGameObjectWithTag ("NickNamePanel")) {
				Instantiate (Resources.Load ("UIRootNickname"), new Vector3 (-100, -100, -100), Quaternion.identity);
			}
		}
	}
}
