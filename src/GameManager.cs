/*
 * Sets up a race scene. Awake writes tyre grip for six ground-material indices and looks up the
 * spawn point. Start requests an interstitial ad and, unless Tutorial is set, spawns the start UI
 * prefab from Resources.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public bool checkInternet;
    public int seconds;

    public bool Tutorial;
    public GameObject SpawnPoint;
    public Transform rain;
    public GameObject RulLeft;
    public GameObject Handbrake;

    public GameObject Nature;
    public GameObject Shadow;
    public GameObject Rain;

    public GameObject tutor;

    public bool enablePricep;
    public Transform pricep;

    public int MoneyForLevel;
    public int RPForLevel;

    public bool canStartNow = true;
    public bool TPShigher;

    public bool car1 = true;
    public bool car2 = true;
    public bool car3 = true;
    public bool car4 = true;
    public bool car5 = true;
    public bool car6 = true;
    public bool car7 = true;
    public bool car8 = true;
    public bool car9 = true;
    public bool car10 = true;

    public bool enableBackPricep = true;

    public float hardSandGrip = 1.2f;
    public float dirtGrip = 0.1f;
    public float asfaltGrip = 1.5f;
    public float grassGrip = 0.75f;
    public float sandGrip = 0.75f;
    public float riverGrip = 0.3f;

    /// <summary>
    /// Awake runs before any Start in the scene, so the stiffness values are in place before other
    /// scripts' Start code runs. Each index gets one grip value for both forward and sideways
    /// stiffness: 0 asfaltGrip, 1 grassGrip, 2 sandGrip, 3 dirtGrip, 4 riverGrip, 5 hardSandGrip.
    /// Inspector values replace the field defaults.
    /// </summary>
    void Awake()
    {
        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(0, asfaltGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(0, asfaltGrip);
        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(1, grassGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(1, grassGrip);
        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(2, sandGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(2, sandGrip);
        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(3, dirtGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(3, dirtGrip);
        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(4, riverGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(4, riverGrip);
        RCC_GroundMaterialsStiffnessChanger.SetForwardStiffness(5, hardSandGrip);
        RCC_GroundMaterialsStiffnessChanger.SetSidewaysStiffness(5, hardSandGrip);

        // Replaces any SpawnPoint set in the Inspector with the first object tagged "SpawnPoint",
        // or with null if none exists.
        SpawnPoint = GameObject.FindGameObjectWithTag("SpawnPoint");
    }

    void Start()
    {
        
        // Requests the interstitial that FinishTyaga.CEN may show when the race ends.
        UM_AdManager.LoadInterstitialAd();
        
        if (checkInternet && PlayerPrefs.GetInt("ShowAd") == 0)
        {
        }
        // With Tutorial set, no start UI is created here.
        if (!Tutorial)
        {
            Instantiate(Resources.Load("UI RootGGStart"));
        }
    }

    
}
