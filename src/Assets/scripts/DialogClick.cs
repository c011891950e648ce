/*
 * Records a mouse click on this object in MainScript's shared state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogClick : MonoBehaviour
{
    /// <summary>
    /// Unity calls this when the mouse is pressed over this object's collider.
    /// </summary>
    private void OnMouseDown()
    {
        MainScript.Dclick = 1;
    }
}
