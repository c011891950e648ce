/*
 * Runs once when the results screen starts and adds the finished run's score to the saved totals.
 * It shows best and current score, pays out coins and unlocks any achievements the run earned. Run
 * values come from MainScript's static Score, MAXCombo and isWin. Unlocking sets an ACHI key to 1
 * only if it is neither 1 nor 2, so a reward already claimed on the achievement screen (state 2)
 * is never reset here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BestScore : MonoBehaviour
{
    public Text Show;
    public Text Reward;
    public GameObject GG;
    public GameObject Success;
    // Use this for initialization
    void Start()
    {
        ShakeManager.ShakeLevel = 0;
        // MAXSCORE accumulates every run's score. It is saved before the lifetime checks further
        // down, so those checks include this run.
        int totalscore = PlayerPrefs.GetInt("MAXSCORE");
        totalscore += MainScript.Score;
        PlayerPrefs.SetInt("MAXSCORE", totalscore);
        int getscore = PlayerPrefs.GetInt("Score");
        // The best single-run score is replaced only when it is strictly beaten.
        if (MainScript.Score > getscore)
        {
            PlayerPrefs.SetInt("Score", MainScript.Score);
        }
        Show.text = "BEST  " + PlayerPrefs.GetInt("Score");
        Reward.text = "SCORE : " + MainScript.Score;
        int coin = PlayerPrefs.GetInt("CoinC");
        // Spendable coins are a tenth of the score, made non-negative and truncated. A score of
        // 1234 gives 123.4, so 123 coins.
        coin += (int)(Mathf.Abs(MainScript.Score * 0.1f));
        PlayerPrefs.SetInt("CoinC", coin);

        float FloatCoin = PlayerPrefs.GetFloat("MAXCOIN");
        // The lifetime MAXCOIN total adds the untruncated tenth (123.4 in the same example), so it
        // keeps the fractions that CoinC drops.
        FloatCoin += (MainScript.Score * 0.1f);
        PlayerPrefs.SetFloat("MAXCOIN", FloatCoin);
        FloatCoin = PlayerPrefs.GetFloat("MAXCOIN");
        if (PlayerPrefs.GetInt("ACHI_19") != 1 && PlayerPrefs.GetInt("ACHI_19") != 2)
        {
            if (FloatCoin >= 1000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_19", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_20") != 1 && PlayerPrefs.GetInt("ACHI_20") != 2)
        {
            if (FloatCoin >= 10000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_20", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_21") != 1 && PlayerPrefs.GetInt("ACHI_21") != 2)
        {
            if (FloatCoin >= 100000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_21", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_22") != 1 && PlayerPrefs.GetInt("ACHI_22") != 2)
        {
            if (FloatCoin >= 999999)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_22", 1);
            }
        }
        // isWin picks which result panel is shown.
        if (MainScript.isWin)
        {
            GG.SetActive(false);
            Success.SetActive(true);
        }
        else
        {
            GG.SetActive(true);
            Success.SetActive(false);
        }

        //ACHIV
        if (PlayerPrefs.GetInt("ACHI_4") != 1 && PlayerPrefs.GetInt("ACHI_4") != 2)
        {
            // Single-run thresholds 50, 500, 5,000, 25,000 and 99,999 map to ACHI_4 through
            // ACHI_8, and one high score can unlock several of them at once.
            if (MainScript.Score >= 50)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_4", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_5") != 1 && PlayerPrefs.GetInt("ACHI_5") != 2){
            if (MainScript.Score >= 500)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_5", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_6") != 1 && PlayerPrefs.GetInt("ACHI_6") != 2)
        {
            if (MainScript.Score >= 5000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_6", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_7") != 1 && PlayerPrefs.GetInt("ACHI_7") != 2)
        {
            if (MainScript.Score >= 25000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_7", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_8") != 1 && PlayerPrefs.GetInt("ACHI_8") != 2)
        {
            if (MainScript.Score >= 99999)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_8", 1);
            }
        }
        // A score of 0 unlocks ACHI_9. The exact score 87 for ACHI_10 is checked only when that
        // first test fails, and a score of 87 always fails it, so neither achievement blocks the
        // other.
        if (PlayerPrefs.GetInt("ACHI_9") != 1 && PlayerPrefs.GetInt("ACHI_9") != 2 && MainScript.Score == 0)
        {
            Debug.Log("成就");
            PlayerPrefs.SetInt("ACHI_9", 1);
        }
        else if (PlayerPrefs.GetInt("ACHI_10") != 1 && PlayerPrefs.GetInt("ACHI_10") != 2)
        {
            if (MainScript.Score == 87)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_10", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_11") != 1 && PlayerPrefs.GetInt("ACHI_11") != 2)
        {
            // MAXCombo is the run's highest combo. Thresholds 15, 50 and 100 map to ACHI_11 to
            // ACHI_13.
            if (MainScript.MAXCombo >= 15)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_11", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_12") != 1 && PlayerPrefs.GetInt("ACHI_12") != 2)
        {
            if (MainScript.MAXCombo >= 50)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_12", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_13") != 1 && PlayerPrefs.GetInt("ACHI_13") != 2)
        {
            if (MainScript.MAXCombo >= 100)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_13", 1);
            }
        }
        // Read after the save above, so this is the lifetime total including this run. Thresholds
        // 5,000 to 99,999,999 map to ACHI_14 to ACHI_18.
        int maxscore = PlayerPrefs.GetInt("MAXSCORE");
        if (PlayerPrefs.GetInt("ACHI_14") != 1 && PlayerPrefs.GetInt("ACHI_14") != 2)
        {
            if (maxscore >= 5000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_14", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_15") != 1 && PlayerPrefs.GetInt("ACHI_15") != 2)
        {
            if (maxscore >= 50000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_15", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_16") != 1 && PlayerPrefs.GetInt("ACHI_16") != 2)
        {
            if (maxscore >= 500000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_16", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_17") != 1 && PlayerPrefs.GetInt("ACHI_17") != 2)
        {
            if (maxscore >= 5000000)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_17", 1);
            }
        }
        if (PlayerPrefs.GetInt("ACHI_18") != 1 && PlayerPrefs.GetInt("ACHI_18") != 2)
        {
            if (maxscore >= 99999999)
            {
                Debug.Log("成就");
                PlayerPrefs.SetInt("ACHI_18", 1);
            }
        }
    }
}
