using UnityEngine;
using UnityEngine.UI;

public class StoreScrolling : MonoBehaviour
{
    public RectTransform Panel; // Our UI panel where we have all our images as a child
    public RectTransform Center; // Center to compare the distance for each images
    public Image[] Ufo; // Our UFO objects
    public Text price;

    float[] Distance; // All UFO's distance to the center

    bool isDragging = false; // Will be true, while we drag the panel

    int UfoDis; // will hold the distance between the UFOs

    int minUfoNum; // to hold the number of the UFO, which is the closest to the center

    private void Awake()
    {
        PlayerPrefs.SetInt("UFO_0", 1);
        // Object names run one ahead of the ownership keys: object "UFO_i" shows UFO i-1, so i=3
        // loads sprite 4 if UFO_2 is owned and sprite 5 if not.
        for (int i = 2; i < 8; i++)
        {
            int n;
            GameObject ufo = GameObject.Find("UFO_" + i);
            if (PlayerPrefs.GetInt("UFO_" + (i - 1)) == 1)
            {
                n = (i - 1) * 2; ufo.GetComponent<Image>().sprite = (Resources.Load("Image/UFO/UFO_" + n, typeof(Sprite)) as Sprite);
            }
            else
            {
                n = i * 2 - 1; ufo.GetComponent<Image>().sprite = (Resources.Load("Image/UFO/UFO_" + n, typeof(Sprite)) as Sprite);
            }
        }
    }
    void Start()
    {
        // Keeps any stored count and defaults it to 1, so the first purchase makes it 2.
        PlayerPrefs.SetInt("UFOHAVE", PlayerPrefs.GetInt("UFOHAVE", 1));
        PlayerPrefs.SetInt("UFO_0", 1);
        int UfoLength = Ufo.Length; // get the length of UFO array
        // Ufo needs at least two entries, and the gap between the first two is used as the step
        // for every UFO.
        Distance = new float[UfoLength]; // Distance will be equal to the UFO length

        // Get distance between each UFO
        UfoDis = (int)Mathf.Abs(Ufo[1].GetComponent<RectTransform>().anchoredPosition.y - Ufo[0].GetComponent<RectTransform>().anchoredPosition.y);
    }

    void Update()
    {
        // To get the current UFO and the center
        for (int i = 0; i < Ufo.Length; i++)
        {
            Distance[i] = Mathf.Abs(Center.transform.position.y - Ufo[i].transform.position.y);
        }
        float minUfo = Mathf.Min(Distance);

        for (int a = 0; a < Ufo.Length; a++)
        {
            // An exact float match is sound because minUfo came from this same array; on a tie the
            // last index wins.
            if (minUfo == Distance[a])
            {
                minUfoNum = a;
            }
        }
        if (PlayerPrefs.GetInt("UFO_" + minUfoNum) == 1)
        {
            GameObject.Find("Btn_Trade").GetComponent<Image>().sprite = (Resources.Load("Image/UI/使用飛碟", typeof(Sprite)) as Sprite);
            price.text = "SOLD OUT !";
        }
        else
        {
            GameObject.Find("Btn_Trade").GetComponent<Image>().sprite = (Resources.Load("Image/UI/解鎖", typeof(Sprite)) as Sprite);
            // Index 0 has no price here because UFO_0 is always marked owned.
            if (minUfoNum == 1)
            {
                price.text = "Price : 2,500";
            }
            else if (minUfoNum == 2)
            {
                price.text = "Price : 25,000";
            }
            else if (minUfoNum == 3)
            {
                price.text = "Price : 50,000";
            }
            else if (minUfoNum == 4)
            {
                price.text = "Price : 100,000";
            }
            else if (minUfoNum == 5)
            {
                price.text = "Price : 250,000";
            }
            else if (minUfoNum == 6)
            {
                price.text = "Price : 999,999";
            }

        }

        // If we are not dragging, move to the lerp position
        if (!isDragging)
        {
            // The panel's target y is index times spacing, e.g. index 3 with a 200 gap gives 600.
            LerpToUfo(minUfoNum * UfoDis);
        }
    }

    void LerpToUfo(int position)
    {
        // Lerp effect on the panel inorder to move to the UFO, when we stop dragging
        float newY = Mathf.Lerp(Panel.anchoredPosition.y, position, Time.deltaTime * 3f);
        Vector2 newPosition = new Vector2(Panel.anchoredPosition.x, newY);

        Panel.anchoredPosition = newPosition;
    }
    public void StartDrag()
    {
        // call this, when we start dragging
        isDragging = true;
    }
    public void EndDrag()
    {
        // call this, when we end dragging
        isDragging = false;
    }

    // Get the images from the folder, when we clock the trade button
    public void OnClick()
    {
        int UfoPrice = 0;

        if (PlayerPrefs.GetInt("UFO_" + minUfoNum) == 0)
        {
            if (minUfoNum == 1)
            {
                UfoPrice = 2500;
            }
            else if (minUfoNum == 2)
            {
                UfoPrice = 25000;
            }
            else if (minUfoNum == 3)
            {
                UfoPrice = 50000;
            }
            else if (minUfoNum == 4)
            {
                UfoPrice = 100000;
            }
            else if (minUfoNum == 5)
            {
                UfoPrice = 250000;
            }
            else if (minUfoNum == 6)
            {
                UfoPrice = 999999;
            }

            // A missing coin key reads as 0.
            if (PlayerPrefs.GetInt("CoinC") >= UfoPrice)
            {
                PlayerPrefs.SetInt("CoinC", PlayerPrefs.GetInt("CoinC") - UfoPrice);
                PlayerPrefs.SetInt("UFO_" + minUfoNum, 1);
                // Matches Awake's offset: the bought UFO's sprite lives on the object named one
                // index higher.
                GameObject ufo = GameObject.Find("UFO_" + (minUfoNum + 1));

                int n = minUfoNum * 2;
                ufo.GetComponent<Image>().sprite = (Resources.Load("Image/UFO/UFO_" + n, typeof(Sprite)) as Sprite);

                //Achievement Calculation
                int UfoHave = PlayerPrefs.GetInt("UFOHAVE"); UfoHave++;
                PlayerPrefs.SetInt("UFOHAVE", UfoHave);

                // The else-if chain grants at most one achievement per purchase; both 1 and 2
                // count as already earned.
                if (PlayerPrefs.GetInt("ACHI_1") != 1 && PlayerPrefs.GetInt("ACHI_1") != 2 && UfoHave >= 2)
                {
                    PlayerPrefs.SetInt("ACHI_1", 1);
                }
                else if (PlayerPrefs.GetInt("ACHI_2") != 1 && PlayerPrefs.GetInt("ACHI_2") != 2 && UfoHave >= 4)
                {
                    PlayerPrefs.SetInt("ACHI_2", 1);
                }
                else if (PlayerPrefs.GetInt("ACHI_3") != 1 && PlayerPrefs.GetInt("ACHI_3") != 2 && UfoHave >= 7)
                {
                    PlayerPrefs.SetInt("ACHI_3", 1);
                }
            }
        }
        else if (PlayerPrefs.GetInt("UFO_" + minUfoNum) == 1)
        {
            if (minUfoNum == 0)
            {
                MainScript.UFONum = 1;
            }
            else
            {
                // The stored number matches the owned-sprite number, index times two, with index 0
                // mapped to 1.
                MainScript.UFONum = minUfoNum * 2;
            }
        }
    }
}
