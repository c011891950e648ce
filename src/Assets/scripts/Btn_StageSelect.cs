/*
 * Starts a chosen stage. The click plays a sound, resets MainScript's run state and sets story,
 * surroundings, level and speed from this button's fields. Update then loads scene 8 once the clip
 * length has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Btn_StageSelect : MonoBehaviour
{
    public int SceneNum;
    public int hard;
    public int sur;
    public float D;
    public AudioClip Audio;
    private float timer;
    bool Sw;

    // Use this for initialization
    void Start()
    {
        timer = Audio.length;
    }

    // Update is called once per frame
    void Update()
    {
        if (Sw == true)
        {
            timer -= Time.deltaTime;
        }
        if (timer < 0)
        {
            SceneManager.LoadScene(SceneNum);
        }
    }

    public void Onclick()
    {
        Sw = true;
        AudioSource AS = GetComponent<AudioSource>();
        AS.Play();
        MainScript.isInter = false;
        MainScript.EATED = 0;
        MainScript.isPlaying = false;
        MainScript.isCount = false;
        MainScript.Trashcd = 0;
        MainScript.TimeL = 0;
        MainScript.isTimeL = false;
        MainScript.isEating = false;
        BGM.BGMcheck = 1;
        MainScript.WhatStory = sur;
        // Overrides the inspector's SceneNum, so every stage button loads scene 8.
        SceneNum = 8;
        MainScript.TrashCount = 0;
        MainScript.Score = 0;
        MainScript.Level = D;
        MainScript.BasicSpeed = hard;
        // The same sur value sets both WhatStory and Surounding.
        MainScript.Surounding = sur;
        ShakeManager.ShakeLevel = 0;
        ComboCount.ComboTime = 0;
    }
}
