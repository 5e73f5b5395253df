/*
 * Tests the in-app shop GamePlayExampleM against AndroidInAppPurchaseManager.Client. On that
 * client, TestGrant marks a product as already owned and TestStorePays lets later purchases
 * succeed. Shop builds the "shop" scene, keeps the component in shop, runs the optional extra
 * callback and then one frame. Money and RP are read from ObscuredPrefs, and the ad flag and car
 * flags from PlayerPrefs.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	GamePlayExampleM shop;

	void Shop(System.Action extra = null)
	{
		EngineHost.RegisterScene("shop", () => { shop = Obj("Shop").AddComponent<GamePlayExampleM>(); extra?.Invoke(); });
		EngineHost.LoadScene("shop");
		EngineHost.Frame();
	}

	/// <summary>
	/// True only when car1buyed to car10buyed are all 1.
	/// </summary>
	static bool AllCarsBought() => Enumerable.Range(1, 10).All(i => PlayerPrefs.GetInt("car" + i + "buyed") == 1);

	[Fact]
	public void TheStoreStartsOnceAndRestoresWhatTheAccountOwns()
	{
		var store = AndroidInAppPurchaseManager.Client;
		// Granted before the shop starts, so startup restores 10000 money, 500 RP, ShowAd 1 and
		// every car.
		foreach (var sku in new[] { "get_10000d", "get_500rp", "remove_adss", "unlock_allcarss" }) store.TestGrant(sku);
		Shop();
		Assert.True(GameBillingManagerExampleM.isInited);
		Assert.Equal(8, store.Inventory.Products.Count);
		Assert.Equal(10000, ObscuredPrefs.GetInt("PlayerMoney"));
		Assert.Equal(500, ObscuredPrefs.GetInt("PlayerRP"));
		// The money pack is consumed on restore, so it no longer shows as purchased.
		Assert.False(store.Inventory.IsProductPurchased("get_10000d"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAd"));
		Assert.True(AllCarsBought());

		// A second load keeps the product count at 8. Once paid, RP purchases add on top, giving
		// 500 + 100 = 600.
		Shop();
		Assert.Equal(8, store.AddedProducts.Count);
		store.TestStorePays();
		shop.Get100rp();
		Assert.Equal(600, ObscuredPrefs.GetInt("PlayerRP"));
	}

	[Fact]
	public void PurchasesCreditOnlyWhenTheStoreIsPaid()
	{
		Shop();
		// Unpaid, none of these calls changes any flag or balance.
		shop.RemoveAds(); shop.UnlockAllCars(); shop.Get10000(); shop.Get1000rp();
		Assert.Equal(0, PlayerPrefs.GetInt("ShowAd"));
		Assert.False(AllCarsBought());
		Assert.Equal(0, ObscuredPrefs.GetInt("PlayerMoney"));
		Assert.Equal(0, ObscuredPrefs.GetInt("PlayerRP"));

		AndroidInAppPurchaseManager.Client.TestStorePays();
		// Paid, the money packs add 10000 + 50000 + 200000 = 260000 and the RP packs add 100 + 500
		// + 1000 + 1000 = 2600. The 1000 RP pack can be bought twice because it is consumed.
		shop.Get10000(); shop.Get50000(); shop.Get200000();
		Assert.Equal(260000, ObscuredPrefs.GetInt("PlayerMoney"));
		shop.Get100rp(); shop.Get500rp(); shop.Get1000rp(); shop.Get1000rp();
		Assert.Equal(2600, ObscuredPrefs.GetInt("PlayerRP"));
		Assert.False(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("get_1000rp"));
		shop.RemoveAds();
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAd"));
		shop.UnlockAllCars();
		Assert.True(AllCarsBought());
	}

	[Fact]
	public void TheFreeMoneyComesOnce()
	{
		Shop();
		// The second call adds nothing and opens no second UIRoot5000 panel.
		shop.Get5000();
		shop.Get5000();
		Assert.Equal(5000, ObscuredPrefs.GetInt("PlayerMoney"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "UIRoot5000(Clone)");
	}

	[Fact]
	public void ShopButtonsSwitchOffOnceTheirOfferIsTaken()
	{
		// Each offer is a get5 with a BoxCollider, told apart only by its object name.
		Collider Offer(string name) { var g = Obj(name); g.AddComponent<get5>(); return g.AddComponent<BoxCollider>(); }
		Collider free = null, ads = null, cars = null, other = null;
		GameObject start = null;
		void Buttons() => Shop(() =>
		{
			free = Offer("09"); ads = Offer("01"); cars = Offer("08"); other = Offer("02");
			start = Obj("ButtonGet10000start");
			start.AddComponent<ButtonGet10000start>();
		});
		Buttons();
		Assert.True(free.enabled && ads.enabled && cars.enabled && start);

		// With all four flags set, the colliders on 09, 01 and 08 switch off, 02 stays on until
		// RemoveCollider, and ButtonGet10000start is destroyed.
		ObscuredPrefs.SetInt("Get5000", 1);
		PlayerPrefs.SetInt("ShowAd", 1);
		GameDataExampleM.EnableUnlockAllCars();
		PlayerPrefs.SetInt("ButtonGet10000", 1);
		Buttons();
		Assert.False(free.enabled);
		Assert.False(ads.enabled);
		Assert.False(cars.enabled);
		Assert.True(other.enabled);
		Assert.False(start);
		other.GetComponent<get5>().RemoveCollider();
		Assert.False(other.enabled);
	}

	[Fact]
	public void TheRewardedVideoButtonWorksOnlyWhileAVideoIsReady()
	{
		ButtonShowRewardedAds button = null;
		Shop(() =>
		{
			button = Button<ButtonShowRewardedAds>("video");
			button.bc = button.GetComponent<BoxCollider>();
			button.sprite = button.gameObject.AddComponent<UISprite>();
			button.NormalColor = new Color32(255, 255, 255, 255);
			button.DisableColor = new Color32(100, 100, 100, 255);
		});
		// With no video ready, the collider is off and DisableColor is shown; one Frame after a
		// video becomes ready, both switch back.
		Assert.False(button.bc.enabled);
		Assert.Equal((Color)button.DisableColor, button.sprite.color);
		GoogleMobileAd.IsRewardedVideoReady = true;
		EngineHost.Frame();
		Assert.True(button.bc.enabled);
		Assert.Equal((Color)button.NormalColor, button.sprite.color);
		button.ShowRewardedADS();
		Assert.Equal(1, GoogleMobileAd.RewardedShows);
	}

	[Fact]
	public void FullVersionOpensTheStorePage()
	{
		FullVer withClick = null;
		Shop(() =>
		{
			withClick = Button<FullVer>("FullVer");
			withClick.soundBman = Obj("click");
			withClick.soundBman.AddComponent<AudioSource>();
			Button<FullVer>("FullVer2");
		});
		// FullVer2 has no click sound and still opens the store page; FullVer, which has
		// soundBman, also plays its click.
		Tap(GameObject.Find("FullVer2"));
		Assert.StartsWith("market://details?id=", EngineHost.LastUrl);
		Tap(withClick.gameObject);
		Assert.True(withClick.soundBman.GetComponent<AudioSource>().isPlaying);
	}
}
