/*
 * Handles each 2D collision of a dropped trash piece: touching a "Loss" object ends the round, the
 * piece it hits is frozen, and the x-distance between the two centres judges the landing. That
 * distance drives shared static state in MainScript, ComboCount, ShakeManager and CameraMove:
 * combo, shake level, score, camera target and stack count. The combo and scoring blocks need this
 * object to be "Untagged", and scoring ends by tagging it "Tagged", so later contacts skip them
 * while the tag stays.
 */
using UnityEngine.SceneManagement;
using UnityEngine;


public class TrashCol : MonoBehaviour
{
    public Rigidbody2D RB;
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Signed offset from the other object, but every later check uses its absolute value.
        float Subtract = this.transform.position.x - collision.gameObject.transform.position.x;


        // Scene index 3 loads with isWin false, and the shake and combo timer are reset.
        if (collision.gameObject.tag == "Loss")// 判斷碰撞
        {
            MainScript.isWin = false;
            SceneManager.LoadScene(3);
            ShakeManager.ShakeLevel = 0;
            ComboCount.ComboTime = 0;
        }
        // Freezes the other body fully unless its index is 100, 9 or 666, or this piece's index is
        // 5.
        if (collision.gameObject.GetComponent<TrashData>().index != 100 && GetComponent<TrashData>().index != 5 && collision.gameObject.GetComponent<TrashData>().index != 9 && collision.gameObject.GetComponent<TrashData>().index != 666)//判斷碰撞物件
        {
            RB = collision.gameObject.GetComponent<Rigidbody2D>();
            RB.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        // A landing within 5 units counts toward the combo; each one raises Buff and ComboC.
        if (Mathf.Abs(Subtract) <= 5 && gameObject.tag == "Untagged" && collision.gameObject.GetComponent<TrashData>().index !=100 && GetComponent<TrashData>().index !=9)
        {
            

            float AddValue = 0.225f;
            ComboCount.PerfectFaded = 1;

            // The first such landing only starts the combo, and later ones also extend the timer.
            if (MainScript.isCombo == false)
            {
                MainScript.Buff++;
                MainScript.ComboC++;
                MainScript.isCombo = true;
            }
            else if (MainScript.isCombo == true)
            {
                MainScript.Buff++;
                MainScript.ComboC++;
                // The timer is capped at 1, so 0.9 + 0.225 = 1.125 is stored as 1.
                if ((ComboCount.ComboTime + AddValue) > 1f)
                {
                    ComboCount.ComboTime = 1;
                }
                else
                {
                    ComboCount.ComboTime = ComboCount.ComboTime + AddValue;
                }
            }

        }//Combo
        // Within 50 units the piece is locked horizontally and dropped fast with gravityScale 50
        // so it falls straight, except when this index is 5.
        if (Mathf.Abs(Subtract) <= 50)
        {
            RB = GetComponent<Rigidbody2D>();
            RB.constraints = (RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation);
            if (gameObject.GetComponent<TrashData>().index != 5)
            {
                RB.gravityScale = 50;
            }
            

        }//檢查X軸
        if (collision.gameObject.GetComponent<TrashData>().index != 666 && gameObject.tag == "Untagged")
        {
            MainScript.Target = gameObject.transform;
            CameraMove.TargetY = gameObject.transform.position.y;
            MainScript.TrashCount++;
            Subtract = Mathf.Abs(Subtract);
            // Within 2.5 the shake drops by 25, within 5 by 10, never below 0; from 5 to 6.5
            // nothing changes; beyond that it grows by distance times 1.2, 1.5, 2 or 3, so 25 adds
            // 37.5.
            if (Subtract <= 2.5)
            {
                ShakeManager.ShakeLevel = ShakeManager.ShakeLevel - 25f;
                if (ShakeManager.ShakeLevel < 0)
                {
                    ShakeManager.ShakeLevel = 0;
                }
            }//無感
            else if (Subtract <= 5)
            {
                ShakeManager.ShakeLevel = ShakeManager.ShakeLevel - 10f;
                if (ShakeManager.ShakeLevel < 0)
                {
                    ShakeManager.ShakeLevel = 0;
                }
            }//Parfect
            else if (Subtract > 6.5f && Subtract <= 20)
            {
                ShakeManager.ShakeLevel = ShakeManager.ShakeLevel + (Subtract * 1.2f);
            }//1up
            else if (Subtract > 20 && Subtract <= 30)
            {
                ShakeManager.ShakeLevel = ShakeManager.ShakeLevel + (Subtract * 1.5f);
            }//1.5up
            else if (Subtract > 30 && Subtract <= 40)
            {
                ShakeManager.ShakeLevel = ShakeManager.ShakeLevel + (Subtract * 2f);
            }//2up
            else if (Subtract > 40)
            {
                ShakeManager.ShakeLevel = ShakeManager.ShakeLevel + (Subtract * 3f);
            }
            
            if (collision.gameObject.GetComponent<TrashData>().index == 4) //辨認為haveObj tag
            {
                GetComponent<TrashData>().index = 0;
                MainScript.Dumpable = true;
                gameObject.tag = "Tagged";
            }
            else if (GetComponent<TrashData>().index == 5 && collision.gameObject.GetComponent<TrashData>().index != 4)//辨認為Ship tag
            {
                if (collision.gameObject.GetComponent<TrashData>().index == 100)
                {
                    MainScript.Dumpable = true;
                    gameObject.tag = "Tagged";
                }
                else if (collision.gameObject.GetComponent<TrashData>().index != 100)
                {
                    Destroy(collision.gameObject);
                    tag = "Untagged";
                    GetComponent<TrashData>().index = 9;
                    MainScript.Buff = -2;
                    MainScript.TrashCount--;
                }
            }
            // Whichever branch ran, the piece ends Tagged with Dumpable set.
            MainScript.Dumpable = true;
            gameObject.tag = "Tagged";
            // Score gains Buff + 1, so two perfect hits add 3, while the Ship-branch value of -2
            // subtracts 1; Buff then resets.
            MainScript.Score = MainScript.Score + (MainScript.Buff + 1);
            MainScript.Buff = 0;
        }
        // When the hit piece holds the previous count, this piece takes the new count and is
        // renamed to match.
        if (collision.gameObject.GetComponent<TrashData>().Trashcount == MainScript.TrashCount - 1)
        {
            Debug.Log(MainScript.TrashCount);
            gameObject.GetComponent<TrashData>().Trashcount = MainScript.TrashCount;
            gameObject.name = "Trash" + MainScript.TrashCount;
        }//Combo System
    }

}
