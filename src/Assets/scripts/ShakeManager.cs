/*
 * Shows the static ShakeLevel, set elsewhere, on a bar as a share of 500. While it is at least 80
 * and more than two pieces exist, it sways the pieces named "Trash1" upward. Above 500 it lifts
 * every Rigidbody2D constraint on the pieces not yet eaten. Piece counts come from
 * MainScript.TrashCount and EATED.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShakeManager : MonoBehaviour {
    public static float ShakeLevel;
    public Image BarFill;
   
    GameObject Target;
    int Count;
    int Movetime;
    int TC;
    float tick = 0;
    float SL;
    private int Sign = 1;
    bool FirstRecord = false;
    Rigidbody2D RB;
    // Use this for initialization
    void Start()
    {
        BarFill = GameObject.Find("ShakeFill").GetComponent<Image>();
    }
    // Update is called once per frame
    void Update()
    {
        // E.g. ShakeLevel 250 fills half the bar.
        BarFill.fillAmount = ShakeLevel/500;
        TC = MainScript.TrashCount;
        if (ShakeLevel>=80&&MainScript.TrashCount>2)
        { MoveManager(); }
        if (ShakeLevel > 500)
        {
            Wrecking();
        }
    }

    void MoveManager()
    {
        tick += Time.deltaTime; //管理左右移動頻率的tick
        //先紀錄好當前的歪斜值
         if (!FirstRecord)
        {
            TC = MainScript.TrashCount;
            // The first pass caps the swayed pieces at 15.
            if (TC>=15)
            {
                TC = 15;
            }
            SL = ShakeLevel;
            FirstRecord = true;
        }
        //讓每個垃圾都晃晃晃
        if (tick >= 0.1)
        {
            for (int j = 1; j <= TC; j++)
            {
                Target = GameObject.Find("Trash" + j);
                if (Target)
                {
                    //撞到邊框就移動方向，移動距離參考該歪斜值，計數回歸
                    if (Movetime == 6)
                    {
                        Movetime = 0;
                        if (Sign != 4)
                        {
                            Sign++;
                        }
                        else
                        {
                            Sign = 1;
                        }
                        if (Sign == 2 || Sign == 4)
                        {
                            SL = ShakeLevel;
                        }
                    } //移動垃圾
                    else
                   if (Sign == 1 || Sign == 4)
                    {
                        Target.transform.Translate(Vector2.right * ((SL / TC) * j) * Time.deltaTime);
                    }
                    else if (Sign == 2 || Sign == 3)
                    {
                        Target.transform.Translate(Vector2.left * ((SL / TC) * j) * Time.deltaTime);
                    }

                }
                TC = MainScript.TrashCount;
                tick = 0;
            }
            Movetime++;
        }
    }
    void Wrecking()
    {
        // Starts after the pieces EATING removed, since EATING takes them from "Trash1" upward.
        for (int i = 1+MainScript.EATED; i <= MainScript.TrashCount; i++)
        {
                Target = GameObject.Find("Trash" + i);
                if (Target)
                {
                    RB = Target.GetComponent<Rigidbody2D>();
                    RB.constraints = RigidbodyConstraints2D.None;
                }
        }
    }
}
