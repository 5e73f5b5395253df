/*
 * One script serves several dialog buttons and branches on its own game object's name. ButtonNO,
 * ButtonYES, ButtonOK and ButtonYESupgrade each play the ButtonZ tween in reverse and then destroy
 * the whole dialog. ButtonYES first sends "CarBuyed" to the GameManager-tagged object, and
 * ButtonYESupgrade first sends "CarUpgradeBuyed". ButtonBuyCar and names containing "ButtonPLUS"
 * hand off to COC instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonSure : MonoBehaviour
{
    public GameObject ButtonZ;
    public UICenterOnChild COC;



    // Use this for initialization
    void Start()
    {

    }
    void OnPress(bool d)
    {
        if (d)
        {
            if (name.Equals("ButtonNO"))
            {
                ButtonZ.GetComponent<UITweener>().Play(false);
                StartCoroutine(CEN(1));
            }
            else if (name.Equals("ButtonYES"))
            {
                GameObject.FindGameObjectWithTag("GameManager").SendMessage("CarBuyed");
                ButtonZ.GetComponent<UITweener>().Play(false);

                StartCoroutine(CEN(1));
            }

            // A new if chain starts here, so the names tested above are checked again, but none of
            // them matches any name below.
            if (name.Equals("ButtonOK"))
            {

                ButtonZ.GetComponent<UITweener>().Play(false);
                StartCoroutine(CEN(1));
            }
            else if (name.Equals("ButtonBuyCar"))
            {
                COC.CheckCarBuyed();
            }
            else if (name.Contains("ButtonPLUS"))
            {
                // The full button name is passed on, including whatever follows "ButtonPLUS".
                COC.CheckCarUpgrade(name);
            }
            else if (name.Equals("ButtonYESupgrade"))
            {

                GameObject.FindGameObjectWithTag("GameManager").SendMessage("CarUpgradeBuyed");
                ButtonZ.GetComponent<UITweener>().Play(false);

                StartCoroutine(CEN(1));
            }
        }
    }
    /// <summary>
    /// The wait lets the reversed tween play before transform.root is destroyed, which removes the
    /// entire hierarchy, including this button.
    /// </summary>
    IEnumerator CEN(float waitingTime)
    {
        yield return new WaitForSeconds(waitingTime);
        Destroy(transform.root.gameObject);
    }
}
