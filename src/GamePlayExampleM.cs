/*
 * UI entry points for the shop. Awake runs the billing init, which its guard makes harmless to
 * repeat. Each purchase method forwards one SKU, and rewards arrive later through the billing
 * callbacks.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GamePlayExampleM : MonoBehaviour
{
	private void Awake ()
	{
		GameBillingManagerExampleM.init ();
	}

	/// <summary>
	/// One-time free grant: while the "Get5000" flag is 0, it adds 5000 to "PlayerMoney", spawns
	/// the "UIRoot5000" resource and sets the flag to 1. Later calls do nothing.
	/// </summary>
	public void Get5000 ()
	{
		if (ObscuredPrefs.GetInt ("Get5000") == 0) {
			// Writes the same "PlayerMoney" key that GameDataExampleM.coins reads.
			ObscuredPrefs.SetInt ("PlayerMoney", ObscuredPrefs.GetInt ("PlayerMoney") + 5000);
			Instantiate (Resources.Load ("UIRoot5000"));
			ObscuredPrefs.SetInt ("Get5000", 1);
		}
	}

	public void RemoveAds ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.REMOVE_ADS);
	}

	public void UnlockAllCars ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.UNLOCK_ALL_CARS);
	}

	public void Get10000 ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.CONSUMABLE_PRODUCT_ID);
	}

	public void Get50000 ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.CONSUMABLE_PRODUCT_ID2);
	}

	public void Get200000 ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.CONSUMABLE_PRODUCT_ID3);
	}
	
	public void Get100rp ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.CONSUMABLE_PRODUCT_ID4);
	}
	
	public void Get500rp ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.CONSUMABLE_PRODUCT_ID5);
	}
	
	public void Get1000rp ()
	{
		GameBillingManagerExampleM.purchase (GameBillingManagerExampleM.CONSUMABLE_PRODUCT_ID6);
	}
}
