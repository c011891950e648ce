/*
 * Loads a scene after the button's click sound has had time to play. Each click handler sets Sw,
 * then Update counts down from the clip length and calls LoadScene(SceneNum) once the timer drops
 * below zero. StoryClick and Rematch also reset MainScript's run state first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Btn_SceneTrans : MonoBehaviour
{
    public int SceneNum;
    public AudioClip Audio;
    public int story;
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
        AudioSource PlayBTN = GetComponent<AudioSource>();
        PlayBTN.Play();
    }

    public void StoryClick()
    {
        // When Stage_0 is not 1, the run goes to story scene 8 with story 0, level 1 and speed
        // 180. Otherwise only the inspector's SceneNum is loaded.
        int story0 = PlayerPrefs.GetInt("Stage_0");
        if (story0 != 1)
        {
            MainScript.WhatStory = 0;
            SceneNum = 8;
            Sw = true;
            AudioSource PlayBTN = GetComponent<AudioSource>();
            PlayBTN.Play();
            MainScript.Surounding = 0;
            MainScript.TrashCount = 0;
            MainScript.Score = 0;
            MainScript.Level = 1;
            MainScript.BasicSpeed = 180;
            ShakeManager.ShakeLevel = 0;
            ComboCount.ComboTime = 0;
        }
        else
        {
            Sw = true;
           AudioSource PlayBTN = GetComponent<AudioSource>();
           PlayBTN.Play();

        }
    }
    public void Rematch()
    {
        // Rematch keeps the current SceneNum, clears the run's counters and timers, and shows the
        // loading prefab while the sound plays.
        Instantiate(Resources.Load("Sprite/Loading"), GameObject.Find("Canvas").transform);
        MainScript.EATED = 0;
        MainScript.isTimeL = false;
        MainScript.isCount = false;
        MainScript.Trashcd = 0;
        MainScript.TimeL = 0;
        MainScript.isPlaying = false;
        BGM.BGMcheck = 1;
        MainScript.TeachOrder = 0;
        Sw = true;
        AudioSource PlayBTN = GetComponent<AudioSource>();
        PlayBTN.Play();
        MainScript.TrashCount = 0;
        MainScript.Score = 0;
        ShakeManager.ShakeLevel = 0;
        ComboCount.ComboTime = 0;
    }
}
