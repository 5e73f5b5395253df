/*
 * Shows and applies the money and RP reward when the level-end screen starts. It counts this
 * scene's attempts in PlayerPrefs and divides the level's reward by a factor that grows with the
 * attempt number. It then saves the new totals in ObscuredPrefs at once and animates the on-screen
 * totals toward them with CountTo.
 */
using UnityEngine;
using System.Collections;

public class finishMoneyRP : MonoBehaviour
{
    GameManager GM;
    UILabel labelMoney;
    public UILabel labelRP;

    public UILabel TotalMoney;
    public UILabel TotalRP;
    private int plusTotalMoney;

    int score;
    int scoreTo;
    private int plusTotalRP;

    int scoreRP;
    int scoreRPTo;

    public float duration = 0.5f;

    AudioSource audio;

    void Start()
    {
        TotalMoney.text = "$" + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney").ToString();
        TotalRP.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP").ToString();
        audio = GetComponent<AudioSource>();

        // The attempt counter is keyed by the scene name. On the first finish the key is unset,
        // GetInt gives 0, and the stored value becomes 1.
        PlayerPrefs.SetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, // если игрок прошел уровень то +1 к попытке
            PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) + 1);

        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        labelMoney = GetComponent<UILabel>();
        int GetPolog;

        // GetPolog is a divisor for the money reward, and 0 means no reward at all.
        if(PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) < 2){ 
            // если попытка 1, то игрок получит 100% денег и рп
            GetPolog = 1;
        }else if(PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) < 3){ 
            // если попытка 2, то игрок получит 50% денег и 0 рп
            GetPolog = 2;
        }else if(PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) < 4){ 
            // если попытка 3, то игрок получит 25% денег и 0 рп
            GetPolog = 4;
        }else if(PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) < 5){  
            // если попытка 4, то игрок получит 12,5% денег и 0 рп
            GetPolog = 8;
        }else{ 
            // если попытка 5 и дальше, то игрок получит 0 денег и рп
            GetPolog = 0; 
        }

        if (GetPolog > 0){
            // Integer division drops the remainder: a MoneyForLevel of 250 on the third attempt
            // gives 250 / 4 = 62.
            labelMoney.text = "+ $" + GM.MoneyForLevel / GetPolog;
            plusTotalMoney = GM.MoneyForLevel / GetPolog;
            if(GetPolog == 1){ //начисляет рп только за достижение цели с первой попытки
                labelRP.text = "+ " + GM.RPForLevel.ToString();
                plusTotalRP = GM.RPForLevel;
            }else{
                labelRP.text =  "+ 0";
                plusTotalRP = 0;

            }
        }else{
            labelMoney.text = "+ $ 0";
            plusTotalMoney = 0;
            labelRP.text = "+ 0";
            plusTotalRP = 0;

        }

        score = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney");
        scoreTo = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney;

        scoreRP = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP");
        scoreRPTo = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP;
        StopCoroutine("CountTo");
        StartCoroutine(CountTo(scoreTo));
        // Totals are saved before the animation runs, so the counting on screen is display only
        // and the reward is kept even if the screen closes early.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerMoney", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerMoney") + plusTotalMoney);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("PlayerRP", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PlayerRP") + plusTotalRP);

    }
    //плавное начисление денег
    IEnumerator CountTo(int target)
    {
        // Money counts first, after a one-second pause, and RP follows. The target parameter
        // drives the money count, while the RP count reads scoreRPTo from the field.
        int start = score;
        yield return new WaitForSeconds(1f);

        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            // Example: counting from 1000 to 1200 with duration 0.5, at timer 0.25 progress is 0.5
            // and the label shows 1100.
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, target, progress);
            TotalMoney.text = "$" + score.ToString();
            yield return null;
        }
        // The loop stops before progress reaches 1, so the value is set to the target explicitly.
        // With duration 0 the loop body never runs and the total jumps straight to the target.
        score = target;
        TotalMoney.text = "$" + score.ToString();

        int startRP = scoreRP;
        yield return new WaitForSeconds(0.1f);
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            scoreRP = (int)Mathf.Lerp(startRP, scoreRPTo, progress);
            TotalRP.text = scoreRP.ToString();
            yield return null;
        }
        scoreRP = scoreRPTo;
        TotalRP.text = scoreRP.ToString();

    }
}
