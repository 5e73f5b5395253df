/*
 * Awards and animates the race payout on the results screen. Start bumps a per-scene finish
 * counter, picks the payout from the RaceManager found by tag, saves the new money and RP totals
 * to ObscuredPrefs at once, and starts CountTo, which only animates the labels up to the saved
 * values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RGSK;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityStandardAssets.CinematicEffects;

public class finishMoneyRPRACE : MonoBehaviour {
    
    RaceManager GM;
    UILabel labelMoney;
    public UILabel labelRP;

    public UILabel TotalMoney;
    public UILabel TotalRP;
    
    /// <summary>
    /// Reward added this run; score and scoreTo are the displayed and final money, both read by
    /// CountTo.
    /// </summary>
    int plusTotalMoney;
    int score;
    int scoreTo;

    int plusTotalRP;
    int scoreRP;
    int scoreRPTo;
    
    AudioSource audio;

    public float duration = 0.5f;

    void Start()
    {
        // Labels first show the pre-reward totals so CountTo can count up from them.
        TotalMoney.text = "$" + ObscuredPrefs.GetInt("PlayerMoney").ToString();
        TotalRP.text = ObscuredPrefs.GetInt("PlayerRP").ToString();

        audio = GetComponent<AudioSource>();
        // Counter keyed by scene name; a scene never finished before reads 0, so the first finish
        // stores 1.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) + 1);

        GM = GameObject.FindGameObjectWithTag("GameManagerRace").GetComponent<RaceManager>();
        labelMoney = GetComponent<UILabel>();

        int defMult = 1;

        // Divisor from the finish count: 1 gives 1, 2 gives 2, 3 gives 4, 4 gives 8, and 5 or more
        // gives 0, meaning no reward.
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
                // Integer division: MoneyForLevel 1000 on a third finish gives 1000/4 = 250, and
                // RP is only paid when the divisor is 1.
                labelMoney.text = "+ $" + GM.MoneyForLevel/defMult;
                plusTotalMoney = GM.MoneyForLevel / defMult;
                if (defMult == 1)
                {
                   labelRP.text = "+ " + GM.RPForLevel.ToString();
                   plusTotalRP = GM.RPForLevel;
                } else
                {
                   labelRP.text = "+ 0";
                   plusTotalRP = 0;
                }
            }
            else
            {
                labelMoney.text = "+ $ 0";
                plusTotalMoney = 0;
                labelRP.text = "+ 0";
                plusTotalRP = 0;
            }
        }
        else
        {
            labelMoney.text = "+ $" + GM.MoneyForLevelMult;
            plusTotalMoney = GM.MoneyForLevelMult;
            labelRP.text = "+ " + GM.RPForLevelMult.ToString();
            plusTotalRP = GM.RPForLevelMult;
        }
     

        score = ObscuredPrefs.GetInt("PlayerMoney");
        scoreTo = ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney;

        scoreRP = ObscuredPrefs.GetInt("PlayerRP");
        scoreRPTo = ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP;

        StopCoroutine("CountTo");
        StartCoroutine(CountTo(scoreTo));
        // Totals are saved here, before the animation runs, so leaving the screen early still
        // keeps the reward.
        ObscuredPrefs.SetInt("PlayerMoney", ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney);
        ObscuredPrefs.SetInt("PlayerRP", ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP);
    }

    /// <summary>
    /// Waits 1 s, lerps money from score to target over duration seconds, then after 0.1 s lerps RP
    /// to scoreRPTo; each loop ends by setting the exact final value, since the truncated lerp can
    /// stop short. With duration 0 both loops are skipped.
    /// </summary>
    IEnumerator CountTo(int target)
    {
        int start = score;

        yield return new WaitForSeconds(1);

        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, target, progress);
            TotalMoney.text = "$" + score.ToString();
            yield return null;
        }

        score = target;

        TotalMoney.text = "$" + score.ToString();

        int startRP = scoreRP;

        yield return new WaitForSeconds(0.1f);

        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progressRP = timer / duration;
            scoreRP = (int)Mathf.Lerp(startRP, scoreRPTo, progressRP);
            TotalRP.text = scoreRP.ToString();
            yield return null;
        }

        scoreRP = scoreRPTo;

        TotalRP.text = scoreRP.ToString();
    }
}
