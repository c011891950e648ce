/*
 * Runs one stage of the game. Start reads the static Surounding index to load that stage's
 * backdrop and set its end rules: a timer, a piece-count goal, or timed removal of stacked pieces.
 * Index 0 runs a scripted tutorial instead. Each Update then advances the tutorial, counts down,
 * checks the count goal, moves the player, draws and drops the current piece, handles the
 * hold-and-swap key and scrolls clouds. Most state sits in public static fields that other scripts
 * read, such as TrashCount and EATED in ShakeManager. The stage ends through StageClear or on
 * timeout; both load build scene 3, and isWin tells the outcome.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainScript : MonoBehaviour
{

    [HideInInspector]
    public static int Score, CloudCount;
    [HideInInspector]
    public static int TrashCount = 1;
    public static string[] NameArray = new string[8];
    public static int[] ScoreArray = new int[8]; 
    [HideInInspector]
    public static int UFONum = 1, MAXCombo = 0, Trashcd = 0, EATED = 0;
    [HideInInspector]
    public static float PlayerSpeed, BasicSpeed, Level;
    /// <summary>
    /// SceneIndex is the build index SceneLoading loads. When Dclick or Zclick is 1 it is read like
    /// a Space or Z press; this class clears Dclick after a dump and Zclick every frame.
    /// </summary>
    public static int SceneIndex, Dclick, Zclick;
    [HideInInspector]
    public static int TeachOrder = 0, UfoHave = 1;
    /// <summary>
    /// Hidden at Start and shown only when the player finishes the descent in PlayerMove.
    /// </summary>
    public GameObject DCLICK;
    public Image Teach;
    /// <summary>
    /// Number of the next "Trash" object EATING removes. It counts up from 1, so pieces go in
    /// ascending order.
    /// </summary>
    private int EATcount;
    /// <summary>
    /// Seconds since the last cloud spawn; CloudCloner resets it.
    /// </summary>
    private float tick;
    [HideInInspector]
    public static bool isWin = false, isTimeL = false, isCount = false, Dumpable = true, isCombo = false, isInter = false, isPlaying = true, isEating = false;
    public static string Ver = "Alien Trash 1.0";

    //數值顯示
    //--------------------------------------------------
    [HideInInspector]
    public static Transform Target;
    /// <summary>
    /// Seconds left on a timed stage, shown with two decimals.
    /// </summary>
    [HideInInspector]
    public static float TimeL;
    [HideInInspector]
    public static int ComboC;
    [HideInInspector]
    public static int Coin;
    [HideInInspector]
    public static int Buff;
    public static string PlayerName;
    /// <summary>
    /// Stage index: 0 is the tutorial, and 1 to 10 name the backdrop assets and pick the rules in
    /// Start. StageClear stores it under "Stage_" + index.
    /// </summary>
    public static int Surounding ;
    [HideInInspector]
    public static int WhatStory;
    [HideInInspector]
    public Canvas canvas;
    [HideInInspector]
    public Image Player;
    [HideInInspector]
    public Image TrashPic;
    [HideInInspector]
    public Image TrashRep;
    [HideInInspector]
    public Image S1;
    [HideInInspector]
    public Image S2;
    [HideInInspector]
    public Image S3;
    [HideInInspector]
    public Image S4;
    [HideInInspector]
    public Image S5;
    [HideInInspector]
    public Image Background;
    [HideInInspector]
    public GameObject Img_Base;
    [HideInInspector]
    public GameObject Img_Dec;
    [HideInInspector]
    public GameObject Img_Flat;

    //攝影機
    //----------------------------------------------------
    [HideInInspector]
    public Camera maincamera;

    //浮游物
    //---------------------------------------------------
    [HideInInspector]
    public Transform CloudBox;
    /// <summary>
    /// Occupancy of ten cloud slots. A 1 means an object named "Cloud" + slot exists, so at most
    /// ten clouds live at once.
    /// </summary>
    int[] clouds = new int[10];
    [HideInInspector]
    public GameObject CloudImg;
    /// <summary>
    /// Y of the last spawned cloud; a candidate within 80 of it is not used.
    /// </summary>
    float CloudYCheck = -500;

    [HideInInspector]
    public GameObject Astronaut, Cattle, Mose, Poop, Rock, Settle, Trash, Tri, Ladder, LadderB;

    /// <summary>
    /// Found by name only here, so it must be active in the scene at Start, since GameObject.Find
    /// skips inactive objects.
    /// </summary>
    GameObject talking;

    //物體放置點
    //-------------------------------------------------------
    [HideInInspector]
    public Transform Parent;

    //其他咚咚
    //---------------------------------------------------
    [HideInInspector]
    public Text textShow;
    [HideInInspector]
    public Text textshow2;
    /// <summary>
    /// True while the player moves right, false while it moves left.
    /// </summary>
    bool PlayerTurn = true;

    /// <summary>
    /// TrashNum is the current piece (1 to 10), ReplaceNum the held piece and ReplaceTmp the swap
    /// buffer.
    /// </summary>
    private int TrashNum = 0, ReplaceNum = 0, ReplaceTmp = 0;
    /// <summary>
    /// TrashRand is set once the current piece is drawn and cleared to make RandTrash draw again.
    /// TrashReplaced is set once the hold slot has a piece.
    /// </summary>
    bool TrashRand = false, TrashReplaced = false;

    //吃
    float eatingRate = 0;
    /// <summary>
    /// Value eatingRate is reset to after each removal; it stays 0 on stages without eating.
    /// </summary>
    float maxER = 0;
    // Use this for initialization
    void Start()
    {

        DCLICK.SetActive(false);
        EATcount = 1;
        Dclick = 0;

        // E.g. UFONum 1 gives "UFO_1".
        string UFONumber = "UFO_" + UFONum.ToString();

        talking = GameObject.Find("TALKING");

        // Tutorial: hides the "歪斜值" object and sets a fixed background. It also spawns the "UFO_1"
        // prefab at the player's spot and shows the first comic page.
        if (Surounding==0) {
            GameObject.Find("歪斜值").SetActive(false);
            Background.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/1_base", typeof(Sprite)) as Sprite;
            Img_Flat = Instantiate(Resources.Load("Sprite/BackGround/0_flat", typeof(GameObject))) as GameObject;
            Background.transform.localScale = new Vector2(48, 48);
            Background.transform.position = new Vector3(216, 675, 0);

           Instantiate(Resources.Load("Sprite/UFO_1", typeof(GameObject)), Player.transform.position, Player.transform.rotation);
           Teach.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/Comic/教學關_手機_1", typeof(Sprite)) as Sprite;
        }
        else
        {
            // Other stages take their sprites from the index; e.g. Surounding 3 loads
            // "Image/BackGround/3_bck", "3_flat" and "3_bot". The player gets the UFONum sprite.
            GameObject.Find("歪斜值").SetActive(true);
            talking.SetActive(false);
            GameObject BG = GameObject.Find("BackGround");
            GameObject BOT = GameObject.Find("BOT");

            BG.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/" + Surounding + "_bck", typeof(Sprite)) as Sprite;
            Instantiate(Resources.Load("Sprite/BackGround/" + Surounding + "_flat", typeof(GameObject)));
            BOT.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/" + Surounding + "_bot", typeof(Sprite)) as Sprite;
            Player.sprite = Resources.Load("Image/UFO/" + UFONumber, typeof(Sprite)) as Sprite;
        }
        // Stage rules; e.g. case 3 sets a 60 s timer and a 50-piece goal. Indexes with no case,
        // including 0, get neither.
        switch (Surounding) {
            case 1:
                isCount = true;
                Trashcd = 30;
                break;
            case 2:
                isTimeL = true;
                TimeL = 60;
                break;
            case 3:
                isTimeL = true;
                isCount = true;
                TimeL = 60;
                Trashcd = 50;
                break;
            case 4:
                isTimeL = true;
                isCount = true;
                isEating = true;
                TimeL = 120;
                Trashcd = 30;
                // One piece is removed every 2.5 s while pieces remain.
                eatingRate = 2.5f;
                maxER = 2.5f;
                break;
            case 5:
                isCount = true;
                Trashcd = 40;
                break;
            case 6:
                isTimeL = true;
                isCount = true;
                isEating = true;
                TimeL = 60;
                Trashcd = 40;
                eatingRate = 2;
                maxER = 2;
                break;
            case 7:
                isCount = true;
                Trashcd = 40;
                break;
            case 8:
                isCount = true;
                Trashcd = 30;
                break;
            case 9:
                isTimeL = true;
                TimeL = 120;
                break;
            case 10:
                isCount = true;
                Trashcd = 70;
                break;
        }        
    }

    // Update is called once per frame
    void Update()
    {
        // Tutorial steps: 0 waits for Space or Dclick to hide the first page, and 2 shows the next
        // page. 3 waits to hide it, 4 shows a page, 5 waits for Z, and 6 waits for Space and then
        // clears the stage.
        if (Surounding==0)
        {
            if (TeachOrder == 0)
            {
                if (Input.GetKeyDown(KeyCode.Space) || Dclick == 1)
                {
                    Teach.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
                    talking.SetActive(false);
                    // Jumps straight to 2; no branch handles 1.
                    TeachOrder = 2;
                }
            }
            else if (TeachOrder == 2)
            {
                Teach.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/Comic/教學關_電腦_2", typeof(Sprite)) as Sprite;
                talking.SetActive(true);
                TeachOrder = 3;
            }
            else if (TeachOrder == 3)
            {
                // Stays at 3 after hiding the page until RandTrash sets 4 at the fifth piece.
                if (Input.GetKeyDown(KeyCode.Space) || Dclick == 1)
                {
                    Teach.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
                    talking.SetActive(false);
                }
            }
            else if (TeachOrder == 4)
            {
                Teach.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/Comic/教學關_手機_3", typeof(Sprite)) as Sprite;
                talking.SetActive(true);
                TeachOrder = 5;
            }
            else if (TeachOrder == 5)
            {
                if (Input.GetKeyDown(KeyCode.Z) || Zclick == 1)
                {
                    Teach.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/Comic/教學關_手機_4", typeof(Sprite)) as Sprite;
                    talking.SetActive(true);
                    TeachOrder = 6;
                }
            }
            else if (TeachOrder == 6)
            {
                if (Input.GetKeyDown(KeyCode.Space) || Dclick == 1)
                {
                    Teach.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
                    talking.SetActive(false);
                    // Clearing the tutorial stores "Stage_0", which ShowPlanet reads to unlock the
                    // first stage button.
                    StageClear();
                }
            }
        }
        // Counts seconds down. At 0 or below, EATING runs and the wait restarts from maxER; e.g.
        // maxER 2 gives about one removal every 2 s while TrashCount is above 0.
        if (isEating&&TrashCount>0&&!isInter)
        {
            eatingRate -= Time.deltaTime;
            if (eatingRate<=0)
            {
                EATING();
                eatingRate = maxER;
            }
        }
        if (isTimeL && !isInter)
        {
            TimeL -= 1 * Time.deltaTime;
            textShow.text = "Time : \n" + TimeL.ToString("F2");
            if (TimeL < 0)
            {
                textShow.text = "0";
                isWin = false;
                // Timed stages with a count goal (3, 4, 6) end in a loss here. Timed-only stages
                // (2, 9) clear by outlasting the timer.
                if (isCount)
                    SceneManager.LoadScene(3);
                else
                    StageClear();

            }
        }

        if (isCount&&!isInter)
        {
            // Pieces still needed; e.g. Trashcd 30, TrashCount 12 and EATED 3 give 30 - 12 + 3 =
            // 21, so each eaten piece must be replaced.
            int countleft = Trashcd - TrashCount + EATED;
            textshow2.text = "Left : \n" + countleft;
            if (countleft <= 0)
                StageClear();
        }

        // Debug output runs only while a Target is set.
        if (Target)
        { 
            Debug.Log("X:" + Target.transform.position.x + ", Y:" + Target.transform.position.y);
            Debug.Log(TrashCount);
            Debug.Log("Shake: " + ShakeManager.ShakeLevel);
        }
        ScoreShow();
        
            PlayerMove();
        RandTrash();
        // A dump is skipped in any frame with Zclick set. TrashReplace clears Zclick, so it must
        // run after this call.
        if(Zclick!=1)
        TrashDump();
        TrashReplace();
        // No clouds scroll in the tutorial.
        if (Surounding!=0)
        {
            CloudCloner();
            CloudMove();
        }
    }
    //----------------------------------------物理判定区域-----------------------------------------

    void PlayerMove()
    {
        PlayerSpeed = BasicSpeed + (Level * TrashCount);
        // With no pieces left, the player and piece picture first sink at 250 units per second
        // until y reaches 540, with dumping blocked. Then DCLICK is shown and dumping is allowed
        // again.
        if (Player.transform.position.y >= 540&&TrashCount==0)
        {
            Dumpable = false;
            Player.transform.Translate(Vector2.down*250*Time.deltaTime);
            TrashPic.transform.Translate(Vector2.down * 250 * Time.deltaTime);
            if (Player.transform.position.y<=540)
            {
                DCLICK.SetActive(true);
                Dumpable = true;
            }
        }
        else
        {
            // Otherwise the player sweeps between x 70 and 360. The turn flag flips on the frame
            // after a limit is crossed, so it can pass a limit by up to one frame's step.
            if (PlayerTurn && Player.transform.position.x <= 360)
            {
                Player.transform.Translate(Vector2.right * PlayerSpeed * Time.deltaTime);
                TrashPic.transform.Translate(Vector2.right * PlayerSpeed * Time.deltaTime);
            }
            else if (Player.transform.position.x > 360 && PlayerTurn)
            {
                PlayerTurn = false;
            }
            else if (!PlayerTurn && Player.transform.position.x >= 70)
            {
                Player.transform.Translate(Vector2.left * PlayerSpeed * Time.deltaTime);
                TrashPic.transform.Translate(Vector2.left * PlayerSpeed * Time.deltaTime);
            }

            else if (Player.transform.position.x < 70 && !PlayerTurn)
            {
                PlayerTurn = true;
            }
        }
    }



    /// <summary>
    /// Draws once per piece while TrashRand is false. Stages get 1 to 8, since Random.Range with
    /// ints excludes the upper bound. The tutorial always gets 9, except 10 when TrashCount is 5,
    /// which also starts tutorial step 4.
    /// </summary>
    void RandTrash()
    {
        if (!TrashRand)
        {
            if (Surounding!=0)
            { 
            TrashNum = Random.Range(1, 9);
            TrashRand = true;
            }
            else
            {
                TrashNum= 9;
                if (TrashCount==5)
                {
                    TrashNum = 10;
                    TeachOrder = 4;
                }
                TrashRand = true;
                }
            TrashPicShow();
        }
    }

    /// <summary>
    /// On Space or Dclick, and only if Dumpable, spawns the prefab for TrashNum 120 units below the
    /// player. It then blocks further dumps and clears TrashRand so the next frame draws a new
    /// piece.
    /// </summary>
    void TrashDump()
    {
        if (Input.GetKeyDown(KeyCode.Space)||Dclick==1)
        {
            if (Dumpable)
            { 
        // Advances the cloud timer a second time in this frame.
        CloudCloner();
                // Nothing in this method lifts the block; in this class only PlayerMove's descent
                // sets Dumpable back to true.
                Dumpable = false;
                Vector3 TrashPos = Player.transform.position+ new Vector3(0, -120, 0);
                switch (TrashNum)
                {
                    case 1:
                        Instantiate(Astronaut, TrashPos, Player.transform.rotation);
                        break;
                    case 2:
                        Instantiate(Cattle, TrashPos, Player.transform.rotation);
                        break;
                    case 3:
                        Instantiate(Mose, TrashPos, Player.transform.rotation);
                        break;
                    case 4:
                        Instantiate(Poop, TrashPos, Player.transform.rotation);
                        break;
                    case 5:
                        Instantiate(Rock, TrashPos, Player.transform.rotation);
                        break;
                    case 6:
                        Instantiate(Settle, TrashPos, Player.transform.rotation);
                        break;
                    case 7:
                        Instantiate(Trash, TrashPos, Player.transform.rotation);
                        break;
                    case 8:
                        Instantiate(Tri, TrashPos, Player.transform.rotation);
                        break;
                    case 9:
                        Instantiate(Ladder, TrashPos, Player.transform.rotation);
                        break;
                    case 10:
                        Instantiate(LadderB, TrashPos, Player.transform.rotation);
                        break;
                }
                TrashRand = false;
                // Dclick is cleared only when a dump happens.
                Dclick = 0;
            }
        }
    }

    /// <summary>
    /// The first Z or Zclick moves the current piece into the hold, shows it in TrashRep and clears
    /// TrashRand so a new piece is drawn next frame. Later presses swap; e.g. current 3 and held 7
    /// become current 7 and held 3, and both pictures are refreshed.
    /// </summary>
    void TrashReplace()
    {
        if (Input.GetKeyDown(KeyCode.Z)||Zclick==1)
        {
            if (!TrashReplaced)
            {
                ReplaceNum = TrashNum;
                TrashReplaced = true;
                TrashRand = false;
                switch (ReplaceNum)
                {
                    case 1:
                        TrashRep.sprite = Resources.Load("Image/Trash/Astronaut", typeof(Sprite)) as Sprite;
                        break;
                    case 2:
                        TrashRep.sprite = Resources.Load("Image/Trash/Cattle", typeof(Sprite)) as Sprite;
                        break;
                    case 3:
                        TrashRep.sprite = Resources.Load("Image/Trash/Mose", typeof(Sprite)) as Sprite;
                        break;
                    case 4:
                        TrashRep.sprite = Resources.Load("Image/Trash/Poop", typeof(Sprite)) as Sprite;
                        break;
                    case 5:
                        TrashRep.sprite = Resources.Load("Image/Trash/Rock", typeof(Sprite)) as Sprite;
                        break;
                    case 6:
                        TrashRep.sprite = Resources.Load("Image/Trash/Settle", typeof(Sprite)) as Sprite;
                        break;
                    case 7:
                        TrashRep.sprite = Resources.Load("Image/Trash/Trash", typeof(Sprite)) as Sprite;
                        break;
                    case 8:
                        TrashRep.sprite = Resources.Load("Image/Trash/Tri", typeof(Sprite)) as Sprite;
                        break;
                    case 9:
                        TrashRep.sprite = Resources.Load("Image/Trash/Ladder", typeof(Sprite)) as Sprite;
                        break;
                    case 10:
                        TrashRep.sprite = Resources.Load("Image/Trash/LadderB", typeof(Sprite)) as Sprite;
                        break;
                }
            }
            else if (TrashReplaced)
            {
                ReplaceTmp = TrashNum;
                TrashNum = ReplaceNum;
                ReplaceNum = ReplaceTmp;
                // Refreshes the current picture here; the switch below refreshes the held one.
                TrashPicShow();
                switch (ReplaceNum)
                {
                    case 1:
                        TrashRep.sprite = Resources.Load("Image/Trash/Astronaut", typeof(Sprite)) as Sprite;
                        break;
                    case 2:
                        TrashRep.sprite = Resources.Load("Image/Trash/Cattle", typeof(Sprite)) as Sprite;
                        break;
                    case 3:
                        TrashRep.sprite = Resources.Load("Image/Trash/Mose", typeof(Sprite)) as Sprite;
                        break;
                    case 4:
                        TrashRep.sprite = Resources.Load("Image/Trash/Poop", typeof(Sprite)) as Sprite;
                        break;
                    case 5:
                        TrashRep.sprite = Resources.Load("Image/Trash/Rock", typeof(Sprite)) as Sprite;
                        break;
                    case 6:
                        TrashRep.sprite = Resources.Load("Image/Trash/Settle", typeof(Sprite)) as Sprite;
                        break;
                    case 7:
                        TrashRep.sprite = Resources.Load("Image/Trash/Trash", typeof(Sprite)) as Sprite;
                        break;
                    case 8:
                        TrashRep.sprite = Resources.Load("Image/Trash/Tri", typeof(Sprite)) as Sprite;
                        break;
                    case 9:
                        TrashRep.sprite = Resources.Load("Image/Trash/Ladder", typeof(Sprite)) as Sprite;
                        break;
                    case 10:
                        TrashRep.sprite = Resources.Load("Image/Trash/LadderB", typeof(Sprite)) as Sprite;
                        break;
                }
            }
        }
        // Cleared every frame, whether or not a press was handled.
        Zclick = 0;
    }

    /// <summary>
    /// Maps 1 to 10 to a picture under "Image/Trash"; any other value leaves the sprite unchanged.
    /// </summary>
    void TrashPicShow()
    {



        switch (TrashNum)
        {
            case 1:
                TrashPic.sprite = Resources.Load("Image/Trash/Astronaut", typeof(Sprite)) as Sprite;
                break;
            case 2:
                TrashPic.sprite = Resources.Load("Image/Trash/Cattle", typeof(Sprite)) as Sprite;
                break;
            case 3:
                TrashPic.sprite = Resources.Load("Image/Trash/Mose", typeof(Sprite)) as Sprite;
                break;
            case 4:
                TrashPic.sprite = Resources.Load("Image/Trash/Poop", typeof(Sprite)) as Sprite;
                break;
            case 5:
                TrashPic.sprite = Resources.Load("Image/Trash/Rock", typeof(Sprite)) as Sprite;
                break;
            case 6:
                TrashPic.sprite = Resources.Load("Image/Trash/Settle", typeof(Sprite)) as Sprite;
                break;
            case 7:
                TrashPic.sprite = Resources.Load("Image/Trash/Trash", typeof(Sprite)) as Sprite;
                break;
            case 8:
                TrashPic.sprite = Resources.Load("Image/Trash/Tri", typeof(Sprite)) as Sprite;
                break;
            case 9:
                TrashPic.sprite = Resources.Load("Image/Trash/Ladder", typeof(Sprite)) as Sprite;
                break;
            case 10:
                TrashPic.sprite = Resources.Load("Image/Trash/LadderB", typeof(Sprite)) as Sprite;
                break;

        }
    }

    /// <summary>
    /// Draws Score as up to five digit sprites, S5 (ten-thousands) to S1 (ones), blanking leading
    /// zeros. E.g. 2047 blanks S5 and then shows 2, 0, 4 and 7; the 0 is kept because Score is at
    /// least 100.
    /// </summary>
    void ScoreShow()
    {

        

        int tempScore = Score;
        int div = 0;
        div = tempScore / 10000;
        if (div >= 1 && Score>=10000)
        {
            Debug.Log("HI");
            S5.sprite = Resources.Load("Image/UI/" + div, typeof(Sprite)) as Sprite;
        }
        else
        {
            S5.sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
        }
        tempScore -= div * 10000;

        div = tempScore / 1000;
        if (Score >= 1000)
        {
            S4.sprite = Resources.Load("Image/UI/" + div, typeof(Sprite)) as Sprite;
        }
        else
        {
            S4.sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
            
        }
        tempScore -= div * 1000;

        div = tempScore / 100;
        if (Score >= 100)
        {
            S3.sprite = Resources.Load("Image/UI/" + div, typeof(Sprite)) as Sprite;
        }
        else
        {
            S3.sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
        }
        tempScore -= div * 100;

        div = tempScore / 10;
        if (Score >= 10)
        {
            S2.sprite = Resources.Load("Image/UI/" + div, typeof(Sprite)) as Sprite;
        }
        else
        {
            S2.sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
        }
        tempScore -= div * 10;

        div = tempScore;
        if (div >= 1)
        {
            S1.sprite = Resources.Load("Image/UI/" + div, typeof(Sprite)) as Sprite;
        }
        else
        {
            // The ones digit is always shown, so a score of 0 shows "0".
            S1.sprite = Resources.Load("Image/UI/0", typeof(Sprite)) as Sprite;
        }
    }



    /// <summary>
    /// The wait is redrawn between 2 and 5 s on each call, so once tick passes 2 a spawn becomes
    /// more likely each frame.
    /// </summary>
    void CloudCloner()
    {
        tick += 1 * Time.deltaTime;
        float NextcloudTick = Random.Range(2f, 5f);
        if (tick >= NextcloudTick)
        {
            // Random.Range with ints excludes the top, giving sprite 1 or 2 and x from 530 to 599.
            int CloudPhotoNum = Random.Range(1, 3);
            float CloudPosX = Random.Range(530, 600);
            float CloudPosY = Random.Range(maincamera.transform.position.y-150, maincamera.transform.position.y+350);
            // A candidate Y within 80 of the last cloud is redrawn but not used. Tick is not
            // reset, so the spawn is tried again on a later call.
            if (Mathf.Abs(CloudPosY-CloudYCheck) <= 80)
            { 
                CloudPosY= Random.Range(maincamera.transform.position.y - 150, maincamera.transform.position.y + 350);
            }
            else
            {
                CloudYCheck = CloudPosY;
                Vector3 CloudPos = new Vector3(CloudPosX, CloudPosY, 0);
                // Takes the first free slot. With all ten taken, no cloud is made, yet tick still
                // resets.
                for (int i = 0; i < clouds.Length; i++)
                {
                    if (clouds[i] == 0)
                    {

                        GameObject EachCloud = Instantiate(CloudImg, CloudPos, canvas.transform.rotation);
                        EachCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Image/BackGround/雲" + CloudPhotoNum, typeof(Sprite)) as Sprite;
                        // The name and index tie the object to its slot; CloudMove finds it by
                        // this name.
                        EachCloud.name = "Cloud" + i;
                        EachCloud.GetComponent<TrashData>().index = i;
                        EachCloud.transform.SetParent(CloudBox);
                        clouds[i] = 1;
                        break;
                    }
                }
                tick = 0.0f;
            }
        }
    }

    /// <summary>
    /// Finds each live cloud by name and moves it left at 75 units per second. Once its x is at or
    /// below -100, it is destroyed and its slot freed.
    /// </summary>
    void CloudMove()
    {
            for (int i=0;i<clouds.Length;i++)
        {
            if (clouds[i]==1)
            {
                GameObject cloud = GameObject.Find("Cloud" + i);
                if (cloud.transform.position.x <= -100)
                {
                    Destroy(cloud);
                    clouds[i] = 0;

                }
                else
                {
                    cloud.transform.position += Vector3.left * Time.deltaTime * 75;
                }
            }
        }
    }

    /// <summary>
    /// Marks a win and stores "Stage_" + Surounding = 1 in PlayerPrefs for ShowPlanet. It then
    /// loads build scene 3, the same scene a timeout loss loads.
    /// </summary>
    void StageClear()
    {
        isWin = true;
        PlayerPrefs.SetInt("Stage_" + Surounding, 1);
        SceneManager.LoadScene(3);
    }

    /// <summary>
    /// Removes the object named "Trash" + EATcount. The counters advance only when it is found, so
    /// a missing one is tried again on the next interval.
    /// </summary>
    void EATING()
    {
        Debug.Log(EATcount);
        GameObject EatenTrash = GameObject.Find("Trash" + EATcount);
        if (EatenTrash)
        {
            Destroy(EatenTrash);
            EATcount++;
            EATED++;
        }
    }

}
