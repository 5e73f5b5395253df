/*
 * Routes a tapped upgrade button to a car part, works out which of twelve cars is centred from
 * closestName, and finds that part's first unbought stage out of three. It stores that stage's
 * money and RP costs, and those of the next stage, in fields. It then instantiates a confirm,
 * no-money or no-RP prefab. Stage ownership comes from PlayerPrefs keys such as
 * CarEngine3Upgrade2, and balances come from ObscuredPrefs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class UICenterOnChild : MonoBehaviour
{
	public void CheckCarUpgrade(string bname)
	{
		// Engine stages are read as ints and the other parts as floats. An unrecognised button
		// name does nothing.
		switch (bname)
		{
		case "ButtonPLUSENGINE":
			this.CheckPartUpgrade("CarEngine", true);
			break;
		case "ButtonPLUSGEARBOX":
			this.CheckPartUpgrade("CarGearbox", false);
			break;
		case "ButtonPLUSSUSPENSION":
			this.CheckPartUpgrade("CarSuspension", false);
			break;
		case "ButtonPLUSTYRES":
			this.CheckPartUpgrade("CarTyres", false);
			break;
		}
	}

	private void CheckPartUpgrade(string partPrefix, bool storedAsInt)
	{
		int carNumber = 0;
		// closestName must be exactly Item1 to Item12, or carNumber stays 0.
		for (int i = 1; i <= 12; i++)
		{
			if (this.closestName == "Item" + i)
			{
				carNumber = i;
				break;
			}
		}
		if (carNumber == 0)
		{
			print("error");
			return;
		}

		int[] costs;
		int[] rpCosts;
		this.GetUpgradeCosts(carNumber, out costs, out rpCosts);

		string partName = partPrefix + carNumber;
		// The first stage whose key reads zero is offered. If all three are nonzero, nothing is
		// shown.
		for (int stage = 0; stage < 3; stage++)
		{
			string key = partName + "Upgrade" + (stage + 1);
			bool alreadyBought = storedAsInt ? PlayerPrefs.GetInt(key) != 0 : PlayerPrefs.GetFloat(key) != 0f;
			if (alreadyBought)
			{
				continue;
			}

			this.upgradeName = partName;
			this.upgradeNameNumber = key;
			this.minusMoney = costs[stage];
			this.minusRP = rpCosts[stage];
			// The last stage has no successor, so its next costs are 0. For example, with Upgrade1
			// bought, stage 1 offers costs[1] and sets the next costs from index 2. Each array
			// needs at least three entries.
			this.nextUpgradeMoney = stage < 2 ? costs[stage + 1] : 0;
			this.nextUpgradeRP = stage < 2 ? rpCosts[stage + 1] : 0;

			// Testing the difference against > -1 means the balance must at least match the cost:
			// 500 against 500 gives 0 and passes.
			if (ObscuredPrefs.GetInt("PlayerMoney") - costs[stage] > -1 && ObscuredPrefs.GetInt("PlayerRP") - rpCosts[stage] > -1)
			{
				Object.Instantiate(Resources.Load("UIRootSUREupgrade"));
			}
			else if (ObscuredPrefs.GetInt("PlayerMoney") - costs[stage] < 0)
			{
				// Money is tested before RP, so when both fall short only the no-money prefab
				// appears.
				Object.Instantiate(Resources.Load("UIRootNOMONEY"));
			}
			else if (ObscuredPrefs.GetInt("PlayerRP") - rpCosts[stage] < 0)
			{
				Object.Instantiate(Resources.Load("UIRootNORP"));
			}
			return;
		}
	}

	private void GetUpgradeCosts(int carNumber, out int[] costs, out int[] rpCosts)
	{
		// Any number outside 1 to 11 gets car 12's arrays. The caller only passes 1 to 12.
		switch (carNumber)
		{
		case 1:
			costs = this.carupgradecostengine1;
			rpCosts = this.carupgradecostrpengine1;
			break;
		case 2:
			costs = this.carupgradecostengine2;
			rpCosts = this.carupgradecostrpengine2;
			break;
		case 3:
			costs = this.carupgradecostengine3;
			rpCosts = this.carupgradecostrpengine3;
			break;
		case 4:
			costs = this.carupgradecostengine4;
			rpCosts = this.carupgradecostrpengine4;
			break;
		case 5:
			costs = this.carupgradecostengine5;
			rpCosts = this.carupgradecostrpengine5;
			break;
		case 6:
			costs = this.carupgradecostengine6;
			rpCosts = this.carupgradecostrpengine6;
			break;
		case 7:
			costs = this.carupgradecostengine7;
			rpCosts = this.carupgradecostrpengine7;
			break;
		case 8:
			costs = this.carupgradecostengine8;
			rpCosts = this.carupgradecostrpengine8;
			break;
		case 9:
			costs = this.carupgradecostengine9;
			rpCosts = this.carupgradecostrpengine9;
			break;
		case 10:
			costs = this.carupgradecostengine10;
			rpCosts = this.carupgradecostrpengine10;
			break;
		case 11:
			costs = this.carupgradecostengine11;
			rpCosts = this.carupgradecostrpengine11;
			break;
		default:
			costs = this.carupgradecostengine12;
			rpCosts = this.carupgradecostrpengine12;
			break;
		}
	}
}
