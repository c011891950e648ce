/*
 * Shows one achievement at a time, paging through 22 entries with left and right buttons and
 * letting the player claim the coin reward of an unlocked one. Each achievement's state is stored
 * in PlayerPrefs under "ACHI_" plus a 1-based number. A value of 1 means unlocked but unclaimed, 2
 * means claimed, and any other value means not yet earned. Awake fills three parallel arrays and
 * Start resets the shared static index. Update then redraws name, text, price and badge sprite
 * from that index every frame. Claiming moves state 1 to 2 and adds the price to both coin totals,
 * which can in turn unlock the coin achievements 19 to 22.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchiShow : MonoBehaviour
{
    /// <summary>
    /// Static 0-based index of the shown entry. Entry n reads key "ACHI_" + (n + 1), so index 0
    /// reads ACHI_1.
    /// </summary>
    public static int AchiOrder;
    public Text Name;
    public Text Text;
    public Text Price;
    public string[] NameS;
    public string[] TextS;
    int[] PriceS;
    private void Awake()
    {
        // NameS, TextS and PriceS are parallel, so one index picks name, description and reward
        // together. All three must keep 22 entries in the same order.
        NameS = new string[] { "1. 菜鳥飛碟愛好者", "2. 資深飛碟收藏家", "3. 戀飛碟症候群確診",
                                "4. 新手玩家", "5. 算你半個玩家", "6. 資深玩家", "7. 骨灰級玩家", "8. 骨灰",
                                "9. 不想玩其實可以不要玩啊= =", "10. 87分，不能在高了", "11. 滿準的喔你",
                                "12. 矮油不錯喔", "13. 你怎麼辦到的?", "14. 一般愛好者", "15. 愛好者", "16. 你也玩太多次了吧?",
                                "17. 你還在玩?認真?", "18. 企劃說要嫁給你了", "19. 低收入的你", "20. 小康的你",
                                "21. 富可敵過的你", "22. 有缺乾兒子嗎?"};
        TextS = new string[] { "蒐集了兩台飛碟。", "蒐集了四台飛碟。", "你蒐集了全部的飛碟。\n\n「這是戀飛碟症候群末期的徵兆」",
                            "單場獲得超過\n50分。", "單場獲得超過\n500分。", "單場獲得超過\n5,000分。", "單場獲得超過\n25,000分。",
                            "單場獲得超過\n99,999分。", "0分時輸掉遊戲。\n\n「就像個魯蛇的生命價值。」", "87分輸掉遊戲",
                            "單場達成\n15COMBO。", "單場達成\n50COMBO。", "單場達成\n100COMBO。", "累積\n5,000分。", "累積\n50,000分。",
                            "累積\n500,000分。", "累積\n5,000,000分。", "累積\n99,999,999分。", "蒐集\n1,000枚金幣。",
                            "蒐集\n10,000枚金幣。", "蒐集\n100,000枚金幣。", "蒐集\n999,999枚金幣。"};
        PriceS = new int[] { 500,5000, 1000000, 100, 500, 1000, 5000, 10000, 1, 87, 50, 500, 5000,
                             100, 500, 1000, 5000, 9999, 100, 1000, 10000, 99999 };
    }
    // Use this for initialization
    void Start()
    {
        AchiOrder = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Name.text = NameS[AchiOrder];
        Text.text = TextS[AchiOrder];
        int i = AchiOrder + 1;
        // Any value but 2 still shows the price and the same badge sprite, so an unearned entry
        // and an unclaimed earned one look alike here.
        if (PlayerPrefs.GetInt("ACHI_" + i) != 2)
        {
            Price.text = "Price : " + PriceS[AchiOrder];
            GameObject.Find("成就尚未解鎖").GetComponent<Image>().sprite = Resources.Load("Image/UI/解鎖", typeof(Sprite)) as Sprite;
        }
        else if (PlayerPrefs.GetInt("ACHI_" + i) == 2)
        {
            GameObject.Find("成就尚未解鎖").GetComponent<Image>().sprite = Resources.Load("Image/UI/成就", typeof(Sprite)) as Sprite;
            Price.text = string.Empty;
        }
    }

    public void OnclickL()
    {
        // Wraps from the first entry to the last: at 0 the index becomes 22, and the decrement
        // below leaves 21.
        if (AchiOrder == 0)
        {
            AchiOrder = NameS.Length;
        }
        AchiOrder--;
    }
    public void OnclickR()
    {
        // At the last index (21) the index wraps to 0 instead of incrementing.
        if (AchiOrder == NameS.Length - 1)
        {
            AchiOrder = 0;
        }
        else{
        AchiOrder++;
        }
    }
    public void OnClickAchi(){
    int i = AchiOrder + 1;
        // Only state 1 pays out. Setting 2 at once means a second click on the same entry adds
        // nothing.
        if (PlayerPrefs.GetInt("ACHI_" + i) == 1)
        {
            Debug.Log("REWARD!");
            PlayerPrefs.SetInt("ACHI_" + i, 2);
            int coin = PlayerPrefs.GetInt("CoinC");
            coin += PriceS[AchiOrder];
            GameObject.Find("成就尚未解鎖").GetComponent<Image>().sprite = Resources.Load("Image/UI/成就", typeof(Sprite)) as Sprite;
            PlayerPrefs.SetInt("CoinC", coin);
            Price.text = string.Empty;

            // MAXCOIN is a float running total of coins ever earned, kept apart from the spendable
            // CoinC. It is read back after saving and checked against the coin thresholds.
            // Example: 950 stored plus a 100 reward gives 1050, which reaches 1000 and unlocks
            // ACHI_19.
            float FloatCoin = PlayerPrefs.GetFloat("MAXCOIN");
            FloatCoin += PriceS[AchiOrder];
            PlayerPrefs.SetFloat("MAXCOIN", FloatCoin);
            FloatCoin = PlayerPrefs.GetFloat("MAXCOIN");
            // Each threshold moves only an entry that is neither 1 nor 2 to 1, so pending or
            // claimed rewards are left alone.
            if (PlayerPrefs.GetInt("ACHI_19") != 1 && PlayerPrefs.GetInt("ACHI_19") != 2)
            {
                if (FloatCoin >= 1000)
                {
                    Debug.Log("成就");
                    PlayerPrefs.SetInt("ACHI_19", 1);
                }
            }
            if (PlayerPrefs.GetInt("ACHI_20") != 1 && PlayerPrefs.GetInt("ACHI_20") != 2)
            {
                if (FloatCoin >= 10000)
                {
                    Debug.Log("成就");
                    PlayerPrefs.SetInt("ACHI_20", 1);
                }
            }
            if (PlayerPrefs.GetInt("ACHI_21") != 1 && PlayerPrefs.GetInt("ACHI_21") != 2)
            {
                if (FloatCoin >= 100000)
                {
                    Debug.Log("成就");
                    PlayerPrefs.SetInt("ACHI_21", 1);
                }
            }
            if (PlayerPrefs.GetInt("ACHI_22") != 1 && PlayerPrefs.GetInt("ACHI_22") != 2)
            {
                if (FloatCoin >= 999999)
                {
                    Debug.Log("成就");
                    PlayerPrefs.SetInt("ACHI_22", 1);
                }
            }
        }
    }
}
