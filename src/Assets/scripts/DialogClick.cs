using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Dclick : MonoBehaviour
{
    private void OnMouseDown()
    {
        MainScript.Dclick = 1;
    }
}
