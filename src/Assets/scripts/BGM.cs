/*
 * When some code sets the static BGMcheck to 1, the next Update stops this object's AudioSource
 * and resets the flag to 0.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{
    public static int BGMcheck;

    void Update()
    {
        if (BGMcheck == 1)
        {
            GetComponent<AudioSource>().Stop();
            BGMcheck = 0;
        }
    }
}
