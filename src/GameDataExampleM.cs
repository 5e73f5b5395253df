/*
 * Static store for player currency and purchase flags. Coins and RP live in ObscuredPrefs under
 * "PlayerMoney" and "PlayerRP", while the ad and car unlock flags use plain PlayerPrefs.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameDataExampleM  {
	public static int coins{
		get{
			// A missing key reads as 0, so the first AddCoins starts from zero.
			if(ObscuredPrefs.HasKey("PlayerMoney"))
				return ObscuredPrefs.GetInt("PlayerMoney");
			else
				return 0;
		}
	}
	public static int rp{
		get{
			if(ObscuredPrefs.HasKey("PlayerRP"))
				return ObscuredPrefs.GetInt("PlayerRP");
			else
				return 0;
		}
	}

	/// <summary>
	/// Read, add and write back. For example, with 300 coins, AddCoins(10000) stores 10300.
	/// </summary>
	public static void AddCoins(int amount){
		ObscuredPrefs.SetInt("PlayerMoney", coins + amount);

	}
	public static void AddRP(int amountrp){
		ObscuredPrefs.SetInt("PlayerRP", rp + amountrp);
	}
	public static void EnableRemoveAds(){
		PlayerPrefs.SetInt ("ShowAd" , 1);
	}
	/// <summary>
	/// Sets the purchase flag of cars 1 through 10 to 1.
	/// </summary>
	public static void EnableUnlockAllCars(){
		PlayerPrefs.SetInt ("car1buyed" , 1);
		PlayerPrefs.SetInt ("car2buyed" , 1);
		PlayerPrefs.SetInt ("car3buyed" , 1);
		PlayerPrefs.SetInt ("car4buyed" , 1);
		PlayerPrefs.SetInt ("car5buyed" , 1);
		PlayerPrefs.SetInt ("car6buyed" , 1);
		PlayerPrefs.SetInt ("car7buyed" , 1);
		PlayerPrefs.SetInt ("car8buyed" , 1);
		PlayerPrefs.SetInt ("car9buyed" , 1);
		PlayerPrefs.SetInt ("car10buyed" , 1);
	}
}
