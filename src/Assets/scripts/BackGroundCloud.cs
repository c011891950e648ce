/*
 * Picks one of three background times at start, then spawns cloud sprites at random heights on the
 * right. The clouds drift left and are destroyed on the left. Live clouds are tracked in an
 * eight-slot array, where 1 marks a cloud named "Cloud" plus its slot number. CloudMove finds each
 * cloud by that name, so spawn naming and the slot flags must stay in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackGroundCloud : MonoBehaviour
{
    public GameObject CloudImg;
    public Canvas canvas;
    public GameObject BackgroundImg;
    GameObject Star;
    public int DayTime;
    public float tick;
    public string Objname;
    public string backgroundname;
    private float PosX;
    private float PosY;
    public int StarSwitch;
    bool isStarShine;
    /// <summary>
    /// Slot flags for live clouds. At most eight exist at once, and when all slots are taken a
    /// spawn attempt is dropped while tick still resets.
    /// </summary>
    int[] clouds = new int[8];
    /// <summary>
    /// Last accepted cloud Y, used to keep a new cloud more than 80 units above or below the
    /// previous one.
    /// </summary>
    float CloudYCheck = -500;
    int StarShine = 1;


    // Use this for initialization
    void Start()
    {
        // The int overload of Random.Range excludes the upper bound, so DayTime is 1, 2 or 3.
        DayTime = Random.Range(1, 4);
        switch (DayTime)
        {
            case 1:
                Objname = "雲";
                backgroundname = "早";
                break;
            case 2:
                Objname = "雲";
                backgroundname = "傍";
                break;
            case 3:
                Objname = "雲";
                backgroundname = "晚";
                break;
        }
        BackgroundImg.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/" + backgroundname, typeof(Sprite)) as Sprite;
    }

    // Update is called once per frame
    void Update()
    {
        Cloud();
        CloudMove();
    }

    void Cloud()
    {
        if (DayTime == 1 || DayTime == 2 || DayTime == 3)
        {
            tick += 1 * Time.deltaTime;
            // The wait is redrawn every frame between 2 and 5 seconds. A cloud is tried at the
            // first frame where tick passes a fresh draw, and on every frame once tick reaches 5.
            float NextcloudTick = Random.Range(2f, 5f);
            if (tick >= NextcloudTick)
            {
                int CloudPhotoNum = Random.Range(1, 3);
                PosX = Random.Range(300, 350);
                PosY = Random.Range(-360, 310);
                // When the new Y is too close to the last cloud, nothing spawns and tick is not
                // reset. The next frame then tries again with new values.
                if (Mathf.Abs(PosY - CloudYCheck) <= 80)
                {
                    PosY = Random.Range(-360, 310);
                }
                else
                {
                    CloudYCheck = PosY;
                    Vector3 CloudPos = new Vector3(PosX, PosY, 0);
                    for (int j = 0; j < clouds.Length; j++)
                    {
                        if (clouds[j] == 0)
                        {
                            GameObject EachCloud = Instantiate(CloudImg, CloudPos, canvas.transform.rotation);
                            EachCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/" + Objname + CloudPhotoNum, typeof(Sprite)) as Sprite;
                            EachCloud.name = "Cloud" + j;
                            EachCloud.GetComponent<TrashData>().index = j;
                            clouds[j] = 1;
                            break;
                        }
                    }
                    tick = 0;
                }

            }
        }
    }
    void CloudMove()
    {
        if (DayTime == 1 || DayTime == 2 || DayTime == 3)
        {
            for (int i = 0; i < clouds.Length; i++)
            {
                if (clouds[i] == 1)
                {
                    GameObject cloud = GameObject.Find("Cloud" + i);
                    if (cloud.transform.position.x <= -310)
                    {
                        Destroy(cloud);
                        clouds[i] = 0;
                    }
                    else
                    {
                        // Clouds move 75 units per second, so going from about x 300 to -310 takes
                        // roughly 8 seconds.
                        cloud.transform.position += Vector3.left * Time.deltaTime * 75;
                    }
                }
            }
        }
    }
}
