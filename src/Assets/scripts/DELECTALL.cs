/*
 * Wipes every saved PlayerPrefs key when this object awakens.
 */
using UnityEngine;

public class DELECTALL : MonoBehaviour
{
    void Awake()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("DELECT");
    }
}
