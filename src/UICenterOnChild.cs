/*
 * Handles the two steps of buying the car whose item name is in closestName. CheckCarBuyed
 * compares the money and RP balances saved in ObscuredPrefs with that car's two cost fields, then
 * instantiates one of three prompt prefabs from Resources. CarBuyed takes the money cost, saves an
 * ownership flag in PlayerPrefs and swaps the buy button for the upgrade buttons. Both methods
 * choose the car only by matching closestName against the strings Item1 to Item12, and each string
 * maps to its own numbered pair of fields, such as car5cost and car5costRP. CheckCarBuyed writes
 * no saved values, and CarBuyed reads the balance again when it runs.
 */
using UnityEngine;

public partial class UICenterOnChild : MonoBehaviour
{
    /// <summary>
    /// Shows exactly one prompt for a recognised item. It shows the confirm prefab when both
    /// balances cover the costs, the money prompt if money is short, and otherwise the RP prompt.
    /// Money is tested before RP, so a player short of both sees only UIRootNOMONEY. A closestName
    /// outside Item1 to Item12 shows nothing, and a null closestName throws when Equals is called
    /// on it.
    /// </summary>
    public void CheckCarBuyed()
    {
        // string.Equals(string) is ordinal and case-sensitive, so values such as item1 or Item01
        // fall through every branch.
        if (this.closestName.Equals("Item1"))
        {
            // A difference greater than -1 means the balance is at least the cost, so an exact
            // balance is enough: PlayerMoney 500 with car1cost 500 gives 0 and passes. With
            // PlayerMoney 500, car1cost 300, PlayerRP 20 and car1costRP 50, money gives 200 but RP
            // gives -30, so control moves on to the branches below.
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car1cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car1costRP > -1))
            {
                // Resources.Load finds the prefab by its path under a Resources folder, and
                // Instantiate makes a new scene copy on every call, so two calls create two
                // prompts. If the path loads nothing, Instantiate throws on the null.
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car1cost < 0)
            {
                // Reached only after the combined test failed. Money is tested first, so a
                // shortage of both currencies is reported as money.
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car1costRP < 0)
            {
                // Reached only when money suffices, so after the first test fails this condition
                // must hold and a prompt always appears for Item1.
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item2"))
        {
            // Item2 to Item12 repeat the Item1 tests, each against its own numbered cost fields. A
            // new car needs a matching branch here and in CarBuyed.
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car2cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car2costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car2cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car2costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item3"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car3cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car3costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car3cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car3costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item4"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car4cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car4costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car4cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car4costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item5"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car5cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car5costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car5cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car5costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item6"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car6cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car6costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car6cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car6costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item7"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car7cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car7costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car7cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car7costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item8"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car8cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car8costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car8cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car8costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item9"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car9cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car9costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car9cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car9costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item10"))
        {
            // Equals compares whole strings, so Item10 is not caught by the Item1 branch even
            // though it shares that prefix.
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car10cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car10costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car10cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car10costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item11"))
        {
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car11cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car11costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car11cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car11costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
        else if (this.closestName.Equals("Item12"))
        {
            // Item12 is the last name handled here, and any other value leaves without a prompt.
            if ((CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car12cost > -1) && (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car12costRP > -1))
            {
                Object.Instantiate(Resources.Load("UIRootSURE"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car12cost < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNOMONEY"));
            }
            else if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") - this.car12costRP < 0)
            {
                Object.Instantiate(Resources.Load("UIRootNORP"));
            }
        }
    }

    /// <summary>
    /// Completes a purchase for the car named by closestName. It subtracts that car's money cost
    /// from PlayerMoney, stores carNbuyed as 1, hides Zamok and ButtonBuy, and shows every upgrade
    /// button. Only the money cost is used here, and the RP cost fields are read only by
    /// CheckCarBuyed. After the chain, the labels are refreshed and the ownership flags are copied
    /// to the Item keys.
    /// </summary>
    public void CarBuyed()
    {
        // Matching works as in CheckCarBuyed. An unmatched name changes no balance or flag, but
        // the label refresh and copy loop after the chain still run.
        if (this.closestName.Equals("Item1"))
        {
            // Worked example: PlayerMoney 1200 and car1cost 700 store 500. The balance goes
            // through ObscuredPrefs while the ownership flag below goes through plain PlayerPrefs,
            // so each value must be read back with the class that wrote it.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car1cost);
            // The key is built from the car number, here car1buyed. The loop at the end of this
            // method builds the same keys from its counter, so the spelling must stay identical.
            PlayerPrefs.SetInt("car1buyed", 1);
            // Zamok and ButtonBuy are single fields shared by all items, so the same objects are
            // hidden whichever car was bought.
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            // Activates each entry of UpgradeButtons. An empty array does nothing, and a null
            // array or null entry throws.
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item2"))
        {
            // Same steps as Item1, using car2cost and the key car2buyed. Each later branch follows
            // this pattern with its own number.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car2cost);
            PlayerPrefs.SetInt("car2buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item3"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car3cost);
            PlayerPrefs.SetInt("car3buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item4"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car4cost);
            PlayerPrefs.SetInt("car4buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item5"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car5cost);
            PlayerPrefs.SetInt("car5buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item6"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car6cost);
            PlayerPrefs.SetInt("car6buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item7"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car7cost);
            PlayerPrefs.SetInt("car7buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item8"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car8cost);
            PlayerPrefs.SetInt("car8buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item9"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car9cost);
            PlayerPrefs.SetInt("car9buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item10"))
        {
            // From Item10 onward the keys have two digits, such as car10buyed, and still match the
            // values 10 to 12 built by the final loop.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car10cost);
            PlayerPrefs.SetInt("car10buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item11"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car11cost);
            PlayerPrefs.SetInt("car11buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        else if (this.closestName.Equals("Item12"))
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") - this.car12cost);
            PlayerPrefs.SetInt("car12buyed", 1);
            Zamok.gameObject.SetActive(false);
            ButtonBuy.SetActive(false);
            for (int i = 0; i < UpgradeButtons.Length; i++)
            {
                UpgradeButtons[i].SetActive(true);
            }
        }
        // Runs whether or not a branch matched. SendMessage calls a method named RefreshLabel on
        // every script of the label's GameObject and, with the default options, logs an error if
        // none has one.
        LabelTotalMoney.SendMessage("RefreshLabel");
        LabelTotalRP.SendMessage("RefreshLabel");
        // Play(false) runs the UITweener on carCostLabel in reverse, toward its start state. If no
        // UITweener is attached, GetComponent gives null and this call throws.
        carCostLabel.GetComponent<UITweener>().Play(false);
        // i runs from 1 to 12, matching the twelve item names above. For i = 7 it reads car7buyed
        // and writes Item7.
        for (int i = 1; i < 13; i++)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so cars never bought are skipped.
            // Only flags equal to 1 are copied, and no Item key is set back to 0 here, so a value
            // written earlier stays.
            if (PlayerPrefs.GetInt("car" + i + "buyed") == 1)
            {
                // Rewrites the Item key of every bought car on each call, not only the one just
                // bought. Each key equals the closestName string of its car, for example Item7.
                PlayerPrefs.SetInt("Item" + i, 1);
            }
        }
    }
}
