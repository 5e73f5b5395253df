/*
 * Credits and animates the reward after an online race. Start reads MoneyForLevel and RPForLevel
 * from the GameManagerOnline found by tag, shows them as "+" labels, saves the new totals to
 * ObscuredPrefs straight away and starts CountTo, which counts the total labels up from the old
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

public class finishMoneyRPRACEonline : MonoBehaviour {
    
    GameManagerOnline GM;
    UILabel labelMoney;
    public UILabel labelRP;

    public UILabel TotalMoney;
    public UILabel TotalRP;
   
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
        TotalMoney.text = "$" + ObscuredPrefs.GetInt("PlayerMoney").ToString();
        TotalRP.text = ObscuredPrefs.GetInt("PlayerRP").ToString();

        audio = GetComponent<AudioSource>();
        // The per-scene finish count is still increased, though the online payout here never
        // depends on it.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) + 1);

        GM = GameObject.FindGameObjectWithTag("GameManagerOnline").GetComponent<GameManagerOnline>();
        labelMoney = GetComponent<UILabel>();
        // Full amounts every time, with no divisor as in single races.
        labelMoney.text = "+ $" + GM.MoneyForLevel;
        plusTotalMoney = GM.MoneyForLevel;

        labelRP.text = "+ " + GM.RPForLevel.ToString();
        plusTotalRP = GM.RPForLevel;

        score = ObscuredPrefs.GetInt("PlayerMoney");
        scoreTo = ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney;

        scoreRP = ObscuredPrefs.GetInt("PlayerRP");
        scoreRPTo = ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP;

        StopCoroutine("CountTo");
        StartCoroutine(CountTo(scoreTo));
        // Saved before the count-up finishes; the coroutine only changes label text.
        ObscuredPrefs.SetInt("PlayerMoney", ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney);
        ObscuredPrefs.SetInt("PlayerRP", ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP);

    }

    /// <summary>
    /// After 1 s money climbs from score to target over duration seconds, then after 0.1 s RP
    /// climbs to scoreRPTo; the final assignments fix values the truncating int cast leaves short.
    /// Example: 100 to 300 at progress 0.5 shows 200.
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
