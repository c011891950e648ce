/*
 * Starts a run from a difficulty button. It plays the click sound, resets MainScript's run state,
 * applies this button's level and speed, and spawns the loading prefab under the Canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Btn_DifficultSelect : MonoBehaviour
{
    public int SceneNum;
    public int hard;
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
            // Counts down from the clip length once the button has been clicked.
            timer -= Time.deltaTime;
        }
        if (timer < 0)
        {
        }
    }

    public void Onclick()
    {
        Sw = true;
        AudioSource AS = GetComponent<AudioSource>();
        AS.Play();
        MainScript.isCount = false;
        MainScript.Trashcd = 0;
        MainScript.isPlaying = false;
        BGM.BGMcheck = 1;
        MainScript.isInter = true;
        // The int Random.Range excludes 11, so the surroundings value is 1 to 10.
        MainScript.Surounding = Random.Range(1, 11);
        MainScript.TrashCount = 0;
        MainScript.Score = 0;
        MainScript.Level = D;
        MainScript.BasicSpeed = hard;
        ShakeManager.ShakeLevel = 0;
        ComboCount.ComboTime = 0;
        MainScript.SceneIndex = 2;
        Instantiate(Resources.Load("Sprite/Loading"), GameObject.Find("Canvas").transform);

    }
}
