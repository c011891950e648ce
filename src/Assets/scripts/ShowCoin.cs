using UnityEngine;
using UnityEngine.UI;

public class ShowCoin : MonoBehaviour {
    public Text CoinShow;


    // Update is called once per frame
    void Update () {
        // The saved coin count is read every frame, and 0 is shown if none is stored.
        CoinShow.text = PlayerPrefs.GetInt("CoinC").ToString();
    }
}
