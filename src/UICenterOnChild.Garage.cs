using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// The garage strip: the item ("Item1" to "Item12") nearest the centre of the panel's clip region becomes
/// closestName, and the screen shows that car's lock, buy button, upgrade buttons and cost. It also takes the
/// upgrade that ButtonYESupgrade confirms.
/// </summary>
public partial class UICenterOnChild : MonoBehaviour
{
	public string closestName;
	public string minimumItem = "Item1";
	public string maximumItem = "Item12";

	public int car1cost, car2cost, car3cost, car4cost, car5cost, car6cost, car7cost, car8cost, car9cost, car10cost, car11cost, car12cost;
	public int car1costRP, car2costRP, car3costRP, car4costRP, car5costRP, car6costRP, car7costRP, car8costRP, car9costRP, car10costRP, car11costRP, car12costRP;

	public GameObject Zamok;
	public GameObject ButtonBuy;
	public GameObject[] UpgradeButtons;
	public GameObject LabelTotalMoney;
	public GameObject LabelTotalRP;
	public UILabel carCostLabel;

	// Set by CheckPartUpgrade for the offered stage and spent by CarUpgradeBuyed.
	public string upgradeName;
	public string upgradeNameNumber;
	public int minusMoney;
	public int minusRP;
	public int nextUpgradeMoney;
	public int nextUpgradeRP;

	// Stage 1 to 3 prices of each car, money and RP, shared by its four parts.
	public int[] carupgradecostengine1 = new int[3], carupgradecostengine2 = new int[3], carupgradecostengine3 = new int[3], carupgradecostengine4 = new int[3];
	public int[] carupgradecostengine5 = new int[3], carupgradecostengine6 = new int[3], carupgradecostengine7 = new int[3], carupgradecostengine8 = new int[3];
	public int[] carupgradecostengine9 = new int[3], carupgradecostengine10 = new int[3], carupgradecostengine11 = new int[3], carupgradecostengine12 = new int[3];
	public int[] carupgradecostrpengine1 = new int[3], carupgradecostrpengine2 = new int[3], carupgradecostrpengine3 = new int[3], carupgradecostrpengine4 = new int[3];
	public int[] carupgradecostrpengine5 = new int[3], carupgradecostrpengine6 = new int[3], carupgradecostrpengine7 = new int[3], carupgradecostrpengine8 = new int[3];
	public int[] carupgradecostrpengine9 = new int[3], carupgradecostrpengine10 = new int[3], carupgradecostrpengine11 = new int[3], carupgradecostrpengine12 = new int[3];

	void Start()
	{
		OnDragFinished();
	}

	/// <summary>
	/// The arrows move the panel and its clipOffset by opposite amounts, so the clip centre stays put in the world
	/// while the items slide under it.
	/// </summary>
	public void OnDragFinished()
	{
		UIPanel panel = null;
		for (Transform t = transform; panel == null && t != null; t = t.parent)
		{
			panel = t.GetComponent<UIPanel>();
		}
		Vector3 centre = panel.transform.TransformPoint(panel.clipOffset.x, panel.clipOffset.y, 0);
		float nearest = float.MaxValue;
		foreach (Transform item in transform)
		{
			float distance = Vector3.Distance(item.position, centre);
			if (item.name.StartsWith("Item") && distance < nearest)
			{
				nearest = distance;
				closestName = item.name;
			}
		}
		ShowCentredCar();
	}

	void ShowCentredCar()
	{
		int car = int.Parse(closestName.Substring(4));
		bool owned = PlayerPrefs.GetInt("car" + car + "buyed") == 1;
		Zamok.SetActive(!owned);
		ButtonBuy.SetActive(!owned);
		for (int i = 0; i < UpgradeButtons.Length; i++)
		{
			UpgradeButtons[i].SetActive(owned);
		}
		if (owned)
		{
			carCostLabel.GetComponent<UITweener>().Play(false);
		}
		else
		{
			int[] costs = { 0, car1cost, car2cost, car3cost, car4cost, car5cost, car6cost, car7cost, car8cost, car9cost, car10cost, car11cost, car12cost };
			int[] costsRP = { 0, car1costRP, car2costRP, car3costRP, car4costRP, car5costRP, car6costRP, car7costRP, car8costRP, car9costRP, car10costRP, car11costRP, car12costRP };
			carCostLabel.text = "$ " + costs[car] + "   RP " + costsRP[car];
			carCostLabel.GetComponent<UITweener>().Play(true);
		}
		foreach (ProgressLerp bar in FindObjectsOfType(typeof(ProgressLerp)) as ProgressLerp[])
		{
			bar.nullProgress();
		}
	}

	/// <summary>
	/// Spends the offered stage's price and stores the stage with the step it adds: engine 1000 as an int,
	/// gearbox 0.1, suspension 0.05 and tyres 0.1 as floats, the types that CheckPartUpgrade reads them with.
	/// </summary>
	public void CarUpgradeBuyed()
	{
		ObscuredPrefs.SetInt("PlayerMoney", ObscuredPrefs.GetInt("PlayerMoney") - minusMoney);
		ObscuredPrefs.SetInt("PlayerRP", ObscuredPrefs.GetInt("PlayerRP") - minusRP);
		if (upgradeName.StartsWith("CarEngine"))
		{
			PlayerPrefs.SetInt(upgradeNameNumber, 1000);
		}
		else if (upgradeName.StartsWith("CarSuspension"))
		{
			PlayerPrefs.SetFloat(upgradeNameNumber, 0.05f);
		}
		else
		{
			PlayerPrefs.SetFloat(upgradeNameNumber, 0.1f);
		}
		LabelTotalMoney.SendMessage("RefreshLabel");
		LabelTotalRP.SendMessage("RefreshLabel");
		foreach (ProgressLerp bar in FindObjectsOfType(typeof(ProgressLerp)) as ProgressLerp[])
		{
			bar.SStart();
		}
	}
}
