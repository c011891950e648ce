/*
 * Slides the buttons named "1" to "5" down to open the menu and back up to close it, and Onclick
 * and OnClick2 set the flags that Update reads. PosY grows by 15 per second while either motion
 * runs, and button n moves n times PosY per frame, so the buttons speed up and fan out. Button "5"
 * is optional; the others must exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DropDownMenu : MonoBehaviour
{
    GameObject B1;
    GameObject B2;
    GameObject B3;
    GameObject B4;
    GameObject B5;

    bool isClick;
    bool isBClick;

    int check;

    float PosY;

    // Use this for initialization
    void Start()
    {
        B1 = GameObject.Find("1");
        B2 = GameObject.Find("2");
        B3 = GameObject.Find("3");
        B4 = GameObject.Find("4");
        B5 = GameObject.Find("5");
    }

    // Update is called once per frame
    void Update()
    {
        if (isBClick || isClick)
        {
            PosY += 15f * Time.deltaTime;
        }

        // Opening runs while button 1's anchored y is still at least 220. After that, if no close
        // is pending, the flag and the speed reset.
        if (isClick && B1.GetComponent<RectTransform>().anchoredPosition.y >= 220)
        {
            B1.transform.Translate(new Vector3(0, -PosY, 0));
            B2.transform.Translate(new Vector3(0, -PosY * 2, 0));
            B3.transform.Translate(new Vector3(0, -PosY * 3, 0));
            B4.transform.Translate(new Vector3(0, -PosY * 4, 0));
            if (B5)
            {
                B5.transform.Translate(new Vector3(0, -PosY * 5, 0));
            }
        }
        else if (!isBClick)
        {
            isClick = false;
            PosY = 0;
        }

        if (isBClick)
        {
            if (B1.GetComponent<RectTransform>().anchoredPosition.y <= 300)
            {
                B1.transform.Translate(new Vector3(0, PosY, 0));
                B2.transform.Translate(new Vector3(0, PosY * 2, 0));
                B3.transform.Translate(new Vector3(0, PosY * 3, 0));
                B4.transform.Translate(new Vector3(0, PosY * 4, 0));
                if (B5)
                {
                    B5.transform.Translate(new Vector3(0, PosY * 5, 0));
                }

                // Button 4 moves four times as far as button 1, so it reaches 300 first. Then all
                // buttons snap to (180, 300) and closing ends.
                if (B4.GetComponent<RectTransform>().anchoredPosition.y >= 300)
                {
                    isBClick = false;
                    B1.GetComponent<RectTransform>().anchoredPosition = new Vector3(180, 300, 0);
                    B2.GetComponent<RectTransform>().anchoredPosition = new Vector3(180, 300, 0);
                    B3.GetComponent<RectTransform>().anchoredPosition = new Vector3(180, 300, 0);
                    B4.GetComponent<RectTransform>().anchoredPosition = new Vector3(180, 300, 0);
                    if (B5)
                    {
                        B5.GetComponent<RectTransform>().anchoredPosition = new Vector3(180, 300, 0);
                    }
                }

            }
        }
    }

    public void Onclick()
    {
        isClick = true;
    }

    public void OnClick2()
    {
        // Clearing isClick lets a close interrupt an opening in progress.
        isBClick = true;
        isClick = false;
    }

}
