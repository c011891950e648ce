/*
 * Shows a story as a sequence of comic sprites loaded from Resources as
 * "Image/Comic/{story}_{page}", advancing one page per click and leaving the scene when the
 * sequence ends. Update blinks the arrow's alpha between 0 and 1, taking a second each way, and
 * A_check chooses fade-in or fade-out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ComicPlay : MonoBehaviour
{
    int targetC;
    int order;

    public Image PlayStory;

    public Image Arrow;
    Color Font_alpha;

    Sprite SP;
    int A_check;

    int check;
    bool stop;

    // Use this for initialization
    void Start()
    {
        check = PlayerPrefs.GetInt("Stage_0");
        // Once Stage_0 is saved as 1, story 0 opens at page 10, for example sprite
        // "Image/Comic/0_10".
        if(check == 1 && MainScript.WhatStory == 0)
        {
            order = 10;
        }
        targetC = MainScript.WhatStory;

        PlayStory.sprite = Resources.Load("Image/Comic/" + targetC + "_" + order, typeof(Sprite)) as Sprite;
    }

    // Update is called once per frame
    void Update()
    {

        if (A_check == 0 && Font_alpha.a < 1)
        {
            Font_alpha.a += 1 * Time.deltaTime;
            Arrow.GetComponent<SpriteRenderer>().color = Font_alpha;
        }
        else if (A_check == 0 && Font_alpha.a >= 1)
        {
            A_check = 1;
        }
        else if (A_check == 1 && Font_alpha.a > 0)
        {
            Font_alpha.a -= 1 * Time.deltaTime;
            Arrow.GetComponent<SpriteRenderer>().color = Font_alpha;
        }
        else if (A_check == 1 && Font_alpha.a <= 0)
        {
            A_check = 0;
        }
    }

    void OnMouseDown()
    {
        order++;

        // On the first viewing of story 0, clicking past page 9 loads scene index 2 through the
        // loading prefab, and stop blocks every later click.
        if (order > 9 && MainScript.WhatStory == 0 && check == 0)
        {
            MainScript.isPlaying = false;
            BGM.BGMcheck = 1;
            MainScript.SceneIndex = 2;
            Instantiate(Resources.Load("Sprite/Loading"), GameObject.Find("Canvas").transform);
            stop = true;
        }

        if (!stop)
        {
            SP = Resources.Load("Image/Comic/" + targetC + "_" + order, typeof(Sprite)) as Sprite;


            // A missing sprite marks the end: story 11 returns to scene 0 and others go through
            // the loading prefab, while replaying story 0 jumps straight to scene 7.
            if (MainScript.WhatStory == 0 && check == 1)
            {
                SceneManager.LoadScene(7);
            }
            else if (SP == null && MainScript.WhatStory == 11)
            {
                SceneManager.LoadScene(0);
            }
            else if (SP == null)
            {
                MainScript.SceneIndex = 2;
                Instantiate(Resources.Load("Sprite/Loading"), GameObject.Find("Canvas").transform);
            }
            PlayStory.sprite = SP;
        }
    }

}
