/*
 * UI click handler that sets the shared MainScript.Zclick flag to 1.
 */
using UnityEngine;

public class ZCLICK : MonoBehaviour {

    public void Onclick()
    {
        MainScript.Zclick = 1;
    }
}
