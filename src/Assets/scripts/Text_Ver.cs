/*
 * Shows the version string from MainScript.Ver in a UI Text at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Text_Ver : MonoBehaviour
{

    public Text Ver_Show;
    private void Start()
    {
        Ver_Show.text = MainScript.Ver;
    }
}
