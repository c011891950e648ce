/*
 * Unlocks stage buttons on Start: "Btn_Stage" + i gets its planet sprite and is enabled only if
 * PlayerPrefs holds 1 under "Stage_" + (i - 1). That key is written by MainScript.StageClear, so
 * clearing stage i - 1 unlocks button i.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPlanet : MonoBehaviour {
    int check;
    
    
    // Use this for initialization
    void Start () {
		
        for (int i=1;i<=10;i++)
        {
            
            GameObject Btn = GameObject.Find("Btn_Stage"+i);
            // GetInt returns 0 for a missing key, which leaves the button locked and blank.
            check = PlayerPrefs.GetInt("Stage_"+ (i-1));
            if (check==1)
            {
                Btn.GetComponent<Image>().sprite = Resources.Load("Image/Stars/星球按鈕_" + i, typeof(Sprite)) as Sprite;
                Btn.GetComponent<Button>().interactable = true;
            }
            else
            {
                Btn.GetComponent<Image>().sprite = Resources.Load("Image/BackGround/alpha", typeof(Sprite)) as Sprite;
                Btn.GetComponent<Button>().interactable = false;
            }
        }
	}
}
