/*
 * Applies stored upgrade values once to the car controller on the same object, shortly after
 * start. A coroutine waits, then reads the object's tag. Player cars sum all three upgrade levels
 * from PlayerPrefs keyed by carNumber. Opponents scale only the first upgrade by the race
 * manager's level. Both paths set engine torque, top speed, gear shift delay and one suspension
 * distance shared by all four wheels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpdateUpgrade : MonoBehaviour
{
    RCC_CarControllerV3 RCC;

    /// <summary>
    /// Selects which PlayerPrefs keys are read, e.g. "CarEngine1Upgrade2" for car 1.
    /// </summary>
    public int carNumber=1;


    // Start is called before the first frame update
    void Start()
    {
        
        StartCoroutine(CheckTag());
    }
    IEnumerator CheckTag()
    {
        // The tag is read 0.1 s after Start, so a tag set in the meantime picks the branch.
        yield return new WaitForSeconds(0.1f);
        // Any tag containing "Player" takes the player path; every other tag is treated as an
        // opponent.
        if (this.tag.Contains("Player"))
        {

            ToPlayerTag();
        }
        else
        {
 ToOpponentTag();
        }
    }

    void ToPlayerTag()
    {
        RCC = this.GetComponent<RCC_CarControllerV3>();
        RCC.engineTorque= PlayerPrefs.GetInt("CarEngine" + carNumber)+PlayerPrefs.GetInt("CarEngine" + carNumber + "Upgrade1")+ PlayerPrefs.GetInt("CarEngine" + carNumber + "Upgrade2")+ PlayerPrefs.GetInt("CarEngine" + carNumber + "Upgrade3");
        // This uses integer division: each engine upgrade adds value/20 to the current top speed,
        // so 50 adds 2 and anything under 20 adds nothing.
        RCC.maxspeed= RCC.maxspeed + PlayerPrefs.GetInt("CarEngine" + carNumber + "Upgrade1")/20+ PlayerPrefs.GetInt("CarEngine" + carNumber + "Upgrade2") / 20 + PlayerPrefs.GetInt("CarEngine" + carNumber + "Upgrade3") / 20;


        // Each gearbox upgrade cuts the delay by value/2.5; upgrades of 0.1 each give 0.5 - 3*0.04
        // = 0.38.
        RCC.gearShiftingDelay = 0.5f- PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade1")/2.5f- PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade2") / 2.5f- PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade3") / 2.5f;
        if (this.name.Contains("PlayerCar5"))
        {
            RCC.gearShiftingDelay = 0.2f - PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade1") / 5.5f - PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade2") / 5.5f - PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade3") / 5.5f;
        }

        // Base suspension plus 1.6 times the sum of the upgrades; the other three wheels copy this
        // value.
        RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance = PlayerPrefs.GetFloat("CarSuspension" + carNumber)+((PlayerPrefs.GetFloat("CarSuspension" + carNumber + "Upgrade1") + PlayerPrefs.GetFloat("CarSuspension" + carNumber + "Upgrade2") + PlayerPrefs.GetFloat("CarSuspension" + carNumber + "Upgrade3")))*1.6f;
        RCC.FrontRightWheelCollider.wheelCollider.suspensionDistance = RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance;
        RCC.RearLeftWheelCollider.wheelCollider.suspensionDistance = RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance;
        RCC.RearRightWheelCollider.wheelCollider.suspensionDistance = RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance;

    }
    void ToOpponentTag()
    {
        // Without an object tagged GameManagerRace, opponent cars keep their controller settings.
        if (GameObject.FindGameObjectWithTag("GameManagerRace"))
        {
            int urovenRaceControler = GameObject.FindGameObjectWithTag("GameManagerRace").GetComponent<RGSK.RaceManager>().UrovenRacers;

            RCC = this.GetComponent<RCC_CarControllerV3>();
            // Torque rises by a tenth of the base per level, using integer division: base 300 at
            // level 2 gives 300 + 30*2 = 360.
            RCC.engineTorque = PlayerPrefs.GetInt("CarEngine" + carNumber) + (PlayerPrefs.GetInt("CarEngine" + carNumber)/10) * urovenRaceControler;
            RCC.maxspeed = RCC.maxspeed + (PlayerPrefs.GetInt("CarEngine" + carNumber + "Upgrade1") / 20) * urovenRaceControler;


            RCC.gearShiftingDelay = 0.5f - (PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade1") / 2.5f) * urovenRaceControler;
            if (this.name.Contains("PlayerCar5"))
            {
                RCC.gearShiftingDelay = 0.2f - (PlayerPrefs.GetFloat("CarGearbox" + carNumber + "Upgrade1") / 5.5f) * urovenRaceControler;
            }

            RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance = PlayerPrefs.GetFloat("CarSuspension" + carNumber) + (PlayerPrefs.GetFloat("CarSuspension" + carNumber + "Upgrade1") * urovenRaceControler) * 1.6f;
            RCC.FrontRightWheelCollider.wheelCollider.suspensionDistance = RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance;
            RCC.RearLeftWheelCollider.wheelCollider.suspensionDistance = RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance;
            RCC.RearRightWheelCollider.wheelCollider.suspensionDistance = RCC.FrontLeftWheelCollider.wheelCollider.suspensionDistance;
        }
    }
}
