/*
 * Loads the eight saved leaderboard rows from PlayerPrefs into MainScript's shared name and score
 * arrays, then writes them to the board's text fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoardText : MonoBehaviour
{
    public Text Name1;
    public Text Name2;
    public Text Name3;
    public Text Name4;
    public Text Name5;
    public Text Name6;
    public Text Name7;
    public Text Name8;
    public Text Num1;
    public Text Num2;
    public Text Num3;
    public Text Num4;
    public Text Num5;
    public Text Num6;
    public Text Num7;
    public Text Num8;
    // Use this for initialization
    void Start()
    {
        // Keys run from Save_Name0 to Save_Name7 and from Save_Score0 to Save_Score7. An unsaved
        // slot reads as an empty name and score 0, so a fresh board shows eight zero rows. Filling
        // the shared arrays here also gives later name entry the saved rows to rank against.
        for (int i = 0; i < 8; i++)
        {
            MainScript.NameArray[i] = PlayerPrefs.GetString("Save_Name" + i);
            MainScript.ScoreArray[i] = PlayerPrefs.GetInt("Save_Score" + i);
        }

        Name1.text = MainScript.NameArray[0];
        Name2.text = MainScript.NameArray[1];
        Name3.text = MainScript.NameArray[2];
        Name4.text = MainScript.NameArray[3];
        Name5.text = MainScript.NameArray[4];
        Name6.text = MainScript.NameArray[5];
        Name7.text = MainScript.NameArray[6];
        Name8.text = MainScript.NameArray[7];

        Num1.text = MainScript.ScoreArray[0].ToString();
        Num2.text = MainScript.ScoreArray[1].ToString();
        Num3.text = MainScript.ScoreArray[2].ToString();
        Num4.text = MainScript.ScoreArray[3].ToString();
        Num5.text = MainScript.ScoreArray[4].ToString();
        Num6.text = MainScript.ScoreArray[5].ToString();
        Num7.text = MainScript.ScoreArray[6].ToString();
        Num8.text = MainScript.ScoreArray[7].ToString();
    }
}
