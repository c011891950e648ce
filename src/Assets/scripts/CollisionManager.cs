/*
 * Any 2D collision copies MainScript.ComboC into AC and sets isPlay to false; nothing here sets
 * isPlay back to true.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour
{
    public static int AC;
    public static bool isPlay = true;

    void OnCollisionEnter2D(Collision2D collision)
    {
        AC = MainScript.ComboC;
        isPlay = false;
    }
}
