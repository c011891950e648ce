/*
 * Drives the combo HUD each frame from static state in MainScript. While a combo is active it
 * shows the gauge, drains ComboTime into the fill, shows the count and records a new MAXCombo when
 * the fill empties; otherwise it hides everything and resets the counters. A positive PerfectFaded
 * fades a "Perfect !" label out.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboCount : MonoBehaviour
{
    public static float ComboTime = 0;

    public static float PerfectFaded;

    public Image Combo;
    public Image ComboFill;
    public Text ComboText;
    public Text ComboPerfect;

    Color Hide, Show;

    bool Faded = false;

    void Start ()
    {
        Hide = new Vector4(0, 0, 0, 0);
        Show = new Vector4(1, 255, 255, 255);
    }

    void Update ()
    {


        // Faded latches true and is never cleared here, so the countdown keeps running once
        // started.
        if(PerfectFaded > 0)
        {
            Faded = true;
        }

        if (Faded)
        {
            PerfectFaded -= Time.deltaTime;
            ComboPerfect.text = "Perfect !";
            ComboPerfect.color = new Vector4(1, 1, 1, PerfectFaded);
        }

        if (MainScript.isCombo)
        {
            Combo.color = Show;
            ComboFill.color = Show;
            // Starting from 1, draining 0.15 per second empties the gauge after about 6.7 seconds
            // unless ComboTime is raised again.
            ComboTime -= 0.15f * Time.deltaTime;
            ComboFill.fillAmount = ComboTime;

            ComboText.text = MainScript.ComboC.ToString() + "   Combo";

            if (ComboFill.fillAmount == 0)
            {
                MainScript.isCombo = false;
                if (MainScript.ComboC > MainScript.MAXCombo)
                {
                    MainScript.MAXCombo = MainScript.ComboC;
                }
            }
        }
        else
        {
            Combo.color = Hide;
            ComboFill.color = Hide;
            ComboText.text = string.Empty;
            ComboPerfect.text = string.Empty;
            MainScript.ComboC = 0;
            ComboTime = 1;
            CollisionManager.AC = 0;
        }


    }
}
