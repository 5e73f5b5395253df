/*
 * Ends a race when something reaches this finish trigger, choosing a win or a loss from what
 * arrived first and the race mode. Start caches the mode flag from RaceManager, and OnTriggerEnter
 * disables the trigger and starts CEN with "win" or "lose". CEN runs a timed sequence over every
 * RCC_CarControllerV3 in the scene: it cuts the engines, brakes lightly, removes control and
 * brakes fully, may show an interstitial ad, spawns an end-of-race UI prefab from Resources, and
 * finally destroys the cars. On a win in a scene whose name lacks "tag", SetLevC first records the
 * next numbered level as open in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RGSK;
using UnityEngine;

/// <summary>
/// Needs a BoxCollider on the same GameObject, because OnTriggerEnter switches it off through
/// GetComponent&lt;BoxCollider&gt;().
/// </summary>
public class FinishTyaga : MonoBehaviour
{
    /// <summary>
    /// Found by the "PlayerCamera" tag on the first trigger entry, before CEN starts, so CEN can
    /// read its RCC_Camera.
    /// </summary>
    private GameObject cam;
    private GameObject tempCar;
    private GameObject tempCar2;
    private RaceManager RM;

    /// <summary>
    /// Copy of RaceManager.drag taken once in Start. It reverses which arrival counts as a win in
    /// OnTriggerEnter.
    /// </summary>
    private bool drag;

    // Use this for initialization
    void Start()
    {
      // Requires an object tagged "GameManagerRace" with a RaceManager at Start. Later changes to
      // RaceManager.drag are not seen here.
      drag = GameObject.FindGameObjectWithTag("GameManagerRace").GetComponent<RaceManager>().drag;
    }

    void OnTriggerEnter(Collider other)
    {
        // Disabling the collider first stops further trigger entries, so the first arrival alone
        // decides the result.
        GetComponent<BoxCollider>().enabled = false;
        cam = GameObject.FindGameObjectWithTag("PlayerCamera");
        // Outside drag mode, a Player arrival gives "lose" and any other collider gives "win". In
        // drag mode the mapping is reversed. Example: with drag false, an opponent car's collider
        // enters first, so CEN("win") runs.
        if (drag == false)
        {
            // Reads the tag of the GameObject that owns the entering collider, not its root. A
            // child collider of the player's car must carry the "Player" tag itself to count as
            // the player. Any collider counts, not only cars.
            if (other.tag.Equals("Player"))
            {
                StartCoroutine(CEN("lose"));
            }
            else
                StartCoroutine(CEN("win"));
        }
        else{
            if(other.tag.Equals("Player"))
                StartCoroutine(CEN("win"));
            else
                StartCoroutine(CEN("lose"));
        }
    }

    /// <summary>
    /// Coroutine. Any t other than "lose" takes the win branch. Timeline from the start: engines
    /// off at 0 s, light brake at 0.5 s, control removed, full brake and end UI at 1.5 s, cars
    /// destroyed at 4 s.
    /// </summary>
    private IEnumerator CEN(string t)
    {
        // Switches the camera to TPShigher and clears its playerCar before the cars are destroyed
        // at the end of this coroutine.
        cam.GetComponent<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPShigher;
        cam.GetComponent<RCC_Camera>().playerCar = null;
        // The car list is taken once here, so cars spawned later are neither stopped nor
        // destroyed. Every later step reuses this same array.
        var cars = FindObjectsOfType(typeof(RCC_CarControllerV3)) as RCC_CarControllerV3[];
        foreach (var car in cars)
        {
            car.KillEnginem();
        }
        // Waits 0.5 s after the engines are killed, then applies a light brake input of 0.01 to
        // each car.
        yield return new WaitForSeconds(0.5f);
        foreach (var car in cars)
        {
            car.brakeInput = 0.01f;
        }
        // After another second (1.5 s in total), control is disabled and the brakes are set to 1.
        yield return new WaitForSeconds(1f);
        foreach (var car in cars)
        {
            car.canControl = false;
        }
        foreach (var car in cars)
        {
            car.brakeInput = 1f;
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so the interstitial shows unless
        // "ShowAd" or "ShowAdpressed" holds a non-zero value. GameManager.Start asks for the ad to
        // be loaded.
        if (PlayerPrefs.GetInt("ShowAd") == 0 && PlayerPrefs.GetInt("ShowAdpressed") == 0)
        {
            UM_AdManager.ShowInterstitialAd();
        }
        // Scenes whose name contains "tag" (case-sensitive) use the DRAG variants of the end UI.
        // This check reads the scene name, not the drag flag cached in Start.
        if (t.Equals("lose"))
        {
          if(Application.loadedLevelName.Contains("tag"))
          {
            Instantiate(Resources.Load("UIRootEndLevelRaceLOOSEDRAG"));
          }
            else
          Instantiate(Resources.Load("UIRootEndLevelRaceLOOSE"));
        }
        else
        {
          // A win in a "tag" scene shows the DRAG win UI without calling SetLevC, so no level is
          // unlocked there.
          if(Application.loadedLevelName.Contains("tag"))
          {
            Instantiate(Resources.Load("UIRootEndLevelRaceDRAG"));
          }
          else
          {
              // The unlock is written before the UI is spawned. Example: winning in scene "level7"
              // sets "OpeneDlevel8" to 1, then spawns "UIRootEndLevelRace".
              SetLevC();
              // Only the exact scene name "level99" gets the final end screen. SetLevC has already
              // run for it.
              if (Application.loadedLevelName.Equals("level99"))
              {
                  Instantiate(Resources.Load("UIRootEndLevelRaceFinal"));
              }
              else
              {
                  Instantiate(Resources.Load("UIRootEndLevelRace"));
              }
          }
        }
        // Waits 2.5 s more (4 s after the start), then destroys each car's whole GameObject, the
        // player's included. The spawned UI is not destroyed here.
        yield return new WaitForSeconds(2.5f);
        foreach (var car in cars)
        {
            Destroy(car.gameObject);
        }
    }

    /// <summary>
    /// Marks the next level as opened. For a scene named exactly "level" + N, with N from 1 to 100,
    /// it sets the PlayerPrefs key "OpeneDlevel" + (N + 1) to 1. Names outside that set, such as
    /// "level0", "level101" or "Level5", match no branch and write nothing. Keys are only ever set
    /// to 1, so repeating a win changes nothing, and this code never closes a level again.
    /// </summary>
    private void SetLevC()
    {
        // Each branch compares the whole scene name with ==, an exact case-sensitive match. So
        // "level1" does not also match "level10", and at most one key is written per call.
        if (Application.loadedLevelName == "level1")
        {
            PlayerPrefs.SetInt("OpeneDlevel2", 1);
        }
        else if (Application.loadedLevelName == "level2")
        {
            PlayerPrefs.SetInt("OpeneDlevel3", 1);
        }
        else if (Application.loadedLevelName == "level3")
        {
            PlayerPrefs.SetInt("OpeneDlevel4", 1);
        }
        else if (Application.loadedLevelName == "level4")
        {
            PlayerPrefs.SetInt("OpeneDlevel5", 1);
        }
        else if (Application.loadedLevelName == "level5")
        {
            PlayerPrefs.SetInt("OpeneDlevel6", 1);
        }
        else if (Application.loadedLevelName == "level6")
        {
            PlayerPrefs.SetInt("OpeneDlevel7", 1);
        }
        else if (Application.loadedLevelName == "level7")
        {
            PlayerPrefs.SetInt("OpeneDlevel8", 1);
        }
        else if (Application.loadedLevelName == "level8")
        {
            PlayerPrefs.SetInt("OpeneDlevel9", 1);
        }
        else if (Application.loadedLevelName == "level9")
        {
            PlayerPrefs.SetInt("OpeneDlevel10", 1);
        }
        else if (Application.loadedLevelName == "level10")
        {
            PlayerPrefs.SetInt("OpeneDlevel11", 1);
        }
        else if (Application.loadedLevelName == "level11")
        {
            PlayerPrefs.SetInt("OpeneDlevel12", 1);
        }
        else if (Application.loadedLevelName == "level12")
        {
            PlayerPrefs.SetInt("OpeneDlevel13", 1);
        }
        else if (Application.loadedLevelName == "level13")
        {
            PlayerPrefs.SetInt("OpeneDlevel14", 1);
        }
        else if (Application.loadedLevelName == "level14")
        {
            PlayerPrefs.SetInt("OpeneDlevel15", 1);
        }
        else if (Application.loadedLevelName == "level15")
        {
            PlayerPrefs.SetInt("OpeneDlevel16", 1);
        }
        else if (Application.loadedLevelName == "level16")
        {
            PlayerPrefs.SetInt("OpeneDlevel17", 1);
        }
        else if (Application.loadedLevelName == "level17")
        {
            PlayerPrefs.SetInt("OpeneDlevel18", 1);
        }
        else if (Application.loadedLevelName == "level18")
        {
            PlayerPrefs.SetInt("OpeneDlevel19", 1);
        }
        else if (Application.loadedLevelName == "level19")
        {
            PlayerPrefs.SetInt("OpeneDlevel20", 1);
        }
        else if (Application.loadedLevelName == "level20")
        {
            PlayerPrefs.SetInt("OpeneDlevel21", 1);
        }
        else if (Application.loadedLevelName == "level21")
        {
            PlayerPrefs.SetInt("OpeneDlevel22", 1);
        }
        else if (Application.loadedLevelName == "level22")
        {
            PlayerPrefs.SetInt("OpeneDlevel23", 1);
        }
        else if (Application.loadedLevelName == "level23")
        {
            PlayerPrefs.SetInt("OpeneDlevel24", 1);
        }
        else if (Application.loadedLevelName == "level24")
        {
            PlayerPrefs.SetInt("OpeneDlevel25", 1);
        }
        else if (Application.loadedLevelName == "level25")
        {
            PlayerPrefs.SetInt("OpeneDlevel26", 1);
        }
        else if (Application.loadedLevelName == "level26")
        {
            PlayerPrefs.SetInt("OpeneDlevel27", 1);
        }
        else if (Application.loadedLevelName == "level27")
        {
            PlayerPrefs.SetInt("OpeneDlevel28", 1);
        }
        else if (Application.loadedLevelName == "level28")
        {
            PlayerPrefs.SetInt("OpeneDlevel29", 1);
        }
        else if (Application.loadedLevelName == "level29")
        {
            PlayerPrefs.SetInt("OpeneDlevel30", 1);
        }
        else if (Application.loadedLevelName == "level30")
        {
            PlayerPrefs.SetInt("OpeneDlevel31", 1);
        }
        else if (Application.loadedLevelName == "level31")
        {
            PlayerPrefs.SetInt("OpeneDlevel32", 1);
        }
        else if (Application.loadedLevelName == "level32")
        {
            PlayerPrefs.SetInt("OpeneDlevel33", 1);
        }
        else if (Application.loadedLevelName == "level33")
        {
            PlayerPrefs.SetInt("OpeneDlevel34", 1);
        }
        else if (Application.loadedLevelName == "level34")
        {
            PlayerPrefs.SetInt("OpeneDlevel35", 1);
        }
        else if (Application.loadedLevelName == "level35")
        {
            PlayerPrefs.SetInt("OpeneDlevel36", 1);
        }
        else if (Application.loadedLevelName == "level36")
        {
            PlayerPrefs.SetInt("OpeneDlevel37", 1);
        }
        else if (Application.loadedLevelName == "level37")
        {
            PlayerPrefs.SetInt("OpeneDlevel38", 1);
        }
        else if (Application.loadedLevelName == "level38")
        {
            PlayerPrefs.SetInt("OpeneDlevel39", 1);
        }
        else if (Application.loadedLevelName == "level39")
        {
            PlayerPrefs.SetInt("OpeneDlevel40", 1);
        }
        else if (Application.loadedLevelName == "level40")
        {
            PlayerPrefs.SetInt("OpeneDlevel41", 1);
        }
        else if (Application.loadedLevelName == "level41")
        {
            PlayerPrefs.SetInt("OpeneDlevel42", 1);
        }
        else if (Application.loadedLevelName == "level42")
        {
            PlayerPrefs.SetInt("OpeneDlevel43", 1);
        }
        else if (Application.loadedLevelName == "level43")
        {
            PlayerPrefs.SetInt("OpeneDlevel44", 1);
        }
        else if (Application.loadedLevelName == "level44")
        {
            PlayerPrefs.SetInt("OpeneDlevel45", 1);
        }
        else if (Application.loadedLevelName == "level45")
        {
            PlayerPrefs.SetInt("OpeneDlevel46", 1);
        }
        else if (Application.loadedLevelName == "level46")
        {
            PlayerPrefs.SetInt("OpeneDlevel47", 1);
        }
        else if (Application.loadedLevelName == "level47")
        {
            PlayerPrefs.SetInt("OpeneDlevel48", 1);
        }
        else if (Application.loadedLevelName == "level48")
        {
            PlayerPrefs.SetInt("OpeneDlevel49", 1);
        }
        else if (Application.loadedLevelName == "level49")
        {
            // Example: finishing "level49" writes "OpeneDlevel50". Every branch follows the same
            // rule: the key's number is the scene's number plus one.
            PlayerPrefs.SetInt("OpeneDlevel50", 1);
        }
        else if (Application.loadedLevelName == "level50")
        {
            PlayerPrefs.SetInt("OpeneDlevel51", 1);
        }
        else if (Application.loadedLevelName == "level51")
        {
            PlayerPrefs.SetInt("OpeneDlevel52", 1);
        }
        else if (Application.loadedLevelName == "level52")
        {
            PlayerPrefs.SetInt("OpeneDlevel53", 1);
        }
        else if (Application.loadedLevelName == "level53")
        {
            PlayerPrefs.SetInt("OpeneDlevel54", 1);
        }
        else if (Application.loadedLevelName == "level54")
        {
            PlayerPrefs.SetInt("OpeneDlevel55", 1);
        }
        else if (Application.loadedLevelName == "level55")
        {
            PlayerPrefs.SetInt("OpeneDlevel56", 1);
        }
        else if (Application.loadedLevelName == "level56")
        {
            PlayerPrefs.SetInt("OpeneDlevel57", 1);
        }
        else if (Application.loadedLevelName == "level57")
        {
            PlayerPrefs.SetInt("OpeneDlevel58", 1);
        }
        else if (Application.loadedLevelName == "level58")
        {
            PlayerPrefs.SetInt("OpeneDlevel59", 1);
        }
        else if (Application.loadedLevelName == "level59")
        {
            PlayerPrefs.SetInt("OpeneDlevel60", 1);
        }
        else if (Application.loadedLevelName == "level60")
        {
            PlayerPrefs.SetInt("OpeneDlevel61", 1);
        }
        else if (Application.loadedLevelName == "level61")
        {
            PlayerPrefs.SetInt("OpeneDlevel62", 1);
        }
        else if (Application.loadedLevelName == "level62")
        {
            PlayerPrefs.SetInt("OpeneDlevel63", 1);
        }
        else if (Application.loadedLevelName == "level63")
        {
            PlayerPrefs.SetInt("OpeneDlevel64", 1);
        }
        else if (Application.loadedLevelName == "level64")
        {
            PlayerPrefs.SetInt("OpeneDlevel65", 1);
        }
        else if (Application.loadedLevelName == "level65")
        {
            PlayerPrefs.SetInt("OpeneDlevel66", 1);
        }
        else if (Application.loadedLevelName == "level66")
        {
            PlayerPrefs.SetInt("OpeneDlevel67", 1);
        }
        else if (Application.loadedLevelName == "level67")
        {
            PlayerPrefs.SetInt("OpeneDlevel68", 1);
        }
        else if (Application.loadedLevelName == "level68")
        {
            PlayerPrefs.SetInt("OpeneDlevel69", 1);
        }
        else if (Application.loadedLevelName == "level69")
        {
            PlayerPrefs.SetInt("OpeneDlevel70", 1);
        }
        else if (Application.loadedLevelName == "level70")
        {
            PlayerPrefs.SetInt("OpeneDlevel71", 1);
        }
        else if (Application.loadedLevelName == "level71")
        {
            PlayerPrefs.SetInt("OpeneDlevel72", 1);
        }
        else if (Application.loadedLevelName == "level72")
        {
            PlayerPrefs.SetInt("OpeneDlevel73", 1);
        }
        else if (Application.loadedLevelName == "level73")
        {
            PlayerPrefs.SetInt("OpeneDlevel74", 1);
        }
        else if (Application.loadedLevelName == "level74")
        {
            PlayerPrefs.SetInt("OpeneDlevel75", 1);
        }
        else if (Application.loadedLevelName == "level75")
        {
            PlayerPrefs.SetInt("OpeneDlevel76", 1);
        }
        else if (Application.loadedLevelName == "level76")
        {
            PlayerPrefs.SetInt("OpeneDlevel77", 1);
        }
        else if (Application.loadedLevelName == "level77")
        {
            PlayerPrefs.SetInt("OpeneDlevel78", 1);
        }
        else if (Application.loadedLevelName == "level78")
        {
            PlayerPrefs.SetInt("OpeneDlevel79", 1);
        }
        else if (Application.loadedLevelName == "level79")
        {
            PlayerPrefs.SetInt("OpeneDlevel80", 1);
        }
        else if (Application.loadedLevelName == "level80")
        {
            PlayerPrefs.SetInt("OpeneDlevel81", 1);
        }
        else if (Application.loadedLevelName == "level81")
        {
            PlayerPrefs.SetInt("OpeneDlevel82", 1);
        }
        else if (Application.loadedLevelName == "level82")
        {
            PlayerPrefs.SetInt("OpeneDlevel83", 1);
        }
        else if (Application.loadedLevelName == "level83")
        {
            PlayerPrefs.SetInt("OpeneDlevel84", 1);
        }
        else if (Application.loadedLevelName == "level84")
        {
            PlayerPrefs.SetInt("OpeneDlevel85", 1);
        }
        else if (Application.loadedLevelName == "level85")
        {
            PlayerPrefs.SetInt("OpeneDlevel86", 1);
        }
        else if (Application.loadedLevelName == "level86")
        {
            PlayerPrefs.SetInt("OpeneDlevel87", 1);
        }
        else if (Application.loadedLevelName == "level87")
        {
            PlayerPrefs.SetInt("OpeneDlevel88", 1);
        }
        else if (Application.loadedLevelName == "level88")
        {
            PlayerPrefs.SetInt("OpeneDlevel89", 1);
        }
        else if (Application.loadedLevelName == "level89")
        {
            PlayerPrefs.SetInt("OpeneDlevel90", 1);
        }
        else if (Application.loadedLevelName == "level90")
        {
            PlayerPrefs.SetInt("OpeneDlevel91", 1);
        }
        else if (Application.loadedLevelName == "level91")
        {
            PlayerPrefs.SetInt("OpeneDlevel92", 1);
        }
        else if (Application.loadedLevelName == "level92")
        {
            PlayerPrefs.SetInt("OpeneDlevel93", 1);
        }
        else if (Application.loadedLevelName == "level93")
        {
            PlayerPrefs.SetInt("OpeneDlevel94", 1);
        }
        else if (Application.loadedLevelName == "level94")
        {
            PlayerPrefs.SetInt("OpeneDlevel95", 1);
        }
        else if (Application.loadedLevelName == "level95")
        {
            PlayerPrefs.SetInt("OpeneDlevel96", 1);
        }
        else if (Application.loadedLevelName == "level96")
        {
            PlayerPrefs.SetInt("OpeneDlevel97", 1);
        }
        else if (Application.loadedLevelName == "level97")
        {
            PlayerPrefs.SetInt("OpeneDlevel98", 1);
        }
        else if (Application.loadedLevelName == "level98")
        {
            PlayerPrefs.SetInt("OpeneDlevel99", 1);
        }
        else if (Application.loadedLevelName == "level99")
        {
            // "level99" is also the scene CEN sends to the final end screen. It still writes
            // "OpeneDlevel100" here, before that screen appears.
            PlayerPrefs.SetInt("OpeneDlevel100", 1);
        }
        else if (Application.loadedLevelName == "level100")
        {
            // Last branch. A win in "level100" writes "OpeneDlevel101", and CEN then shows the
            // regular end screen, because only "level99" gets the final one.
            PlayerPrefs.SetInt("OpeneDlevel101", 1);
        }
    }
}
