/*
 * Applies the same finish reward as the results screen without any UI: Start bumps the per-scene
 * finish counter, picks the payout from the RaceManager, adds it to the saved money and RP, and
 * then loads scene level100. Nothing is animated or displayed.
 */
using UnityEngine;
using RGSK;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityStandardAssets.CinematicEffects;

public class finishMoneyRPRACEfinal : MonoBehaviour {
    
    RaceManager GM;
    
    int plusTotalMoney;
    int score;
    int scoreTo;

    int plusTotalRP;
    int scoreRP;
    int scoreRPTo;
    
    AudioSource audio;
    
    void Start()
    {
        audio = GetComponent<AudioSource>();
        // A first finish of a scene stores 1, which the divisor chain below maps to full pay.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) + 1);

        GM = GameObject.FindGameObjectWithTag("GameManagerRace").GetComponent<RaceManager>();

        int defMult = 1;

        // Single-race divisor: finish counts 1, 2, 3, 4 give 1, 2, 4, 8; a fifth or later finish
        // gives 0 and pays nothing.
        if (GM.tugofwarANDdrag == false && GM.raceMult == false)
        {
            if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) < 2)
            {
                defMult = 1;
            }
            else if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) < 3)
            {
                defMult = 2;
            }
            else if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) < 4)
            {
                defMult = 4;
            }
            else if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) < 5)
            {
                defMult = 8;
            }
            else
            {
                defMult = 0;
            }
        }

        if (GM.tugofwarANDdrag == false && GM.raceMult == false)
        {
            if (defMult > 0)
            {
                // Example: MoneyForLevel 800 on a second finish pays 400 and no RP.
                plusTotalMoney = GM.MoneyForLevel / defMult;
                if (defMult == 1)
                {
                   plusTotalRP = GM.RPForLevel;
                } else
                {
                   plusTotalRP = 0;
                }
            }
            else
            {
                plusTotalMoney = 0;
                plusTotalRP = 0;
            }
        }
        else
        {
            // Tug-of-war, drag or multiplayer-flag races ignore the finish count.
            plusTotalMoney = GM.MoneyForLevelMult;
            plusTotalRP = GM.RPForLevelMult;
        }

        score = ObscuredPrefs.GetInt("PlayerMoney");
        scoreTo = ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney;
        
        scoreRP = ObscuredPrefs.GetInt("PlayerRP");
        scoreRPTo = ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP;

        ObscuredPrefs.SetInt("PlayerMoney", ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney);
        ObscuredPrefs.SetInt("PlayerRP", ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP);

        // Scene change comes last, after both totals are written.
        Application.LoadLevel("level100");
        
    }
}
