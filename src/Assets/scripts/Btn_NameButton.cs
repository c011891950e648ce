/*
 * Takes the typed name after a run and shows it with the score. It then inserts the run into the
 * eight-row leaderboard held in MainScript and saves all rows back to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Btn_NameButton : MonoBehaviour
{
    public InputField InputName;
    public Text ScoreShow;
    public Text NameShow;
    public GameObject InputUI;
    public void OnClick()
    {
        MainScript.PlayerName = InputName.text;
        ScoreShow.text = MainScript.Score.ToString();
        NameShow.text = MainScript.PlayerName;
        InputUI.transform.position += Vector3.down * 1000;
        Compare();
        Save();
    }

    void Compare()
    {
        int place = 0;
        bool placed = false;
        // Finds the first row that the score ties or beats, with rows kept highest first, and a
        // tie goes above the existing row. Example: rows 900, 500, 300 and a score of 500 give
        // place 1.
        for (int i = 0; i <= 7; i++)
        {
            if (MainScript.Score >= MainScript.ScoreArray[i])
            {
                if (placed == false)
                {
                    place = i;
                    placed = true;
                }
            }
        }
        if (placed)
        {
            // Rows from place onward shift down one, and the old row 7 is dropped. A score below
            // all eight rows changes nothing.
            for (int i = 7; i >= place + 1; i--)
            {
                MainScript.ScoreArray[i] = MainScript.ScoreArray[i - 1];
                MainScript.NameArray[i] = MainScript.NameArray[i - 1];
            }
            MainScript.ScoreArray[place] = MainScript.Score;
            MainScript.NameArray[place] = MainScript.PlayerName;
        }
    }



    void Save()
    {
        for (int i = 0; i < 8; i++)
        {
            PlayerPrefs.SetString("Save_Name" + i, MainScript.NameArray[i]);
            PlayerPrefs.SetInt("Save_Score" + i, MainScript.ScoreArray[i]);
        }
    }
}
