/*
 * Plays this object's sound when the shared CollisionManager.AC value equals its index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioData : MonoBehaviour
{
    public int index;
    AudioSource AS;

    // Update is called once per frame
    void Update()
    {
        if (CollisionManager.AC == index)
        {
            // Setting isPlay true stops every instance from replaying the sound while it stays
            // set.
            if (!CollisionManager.isPlay)
            {
                AS = GetComponent<AudioSource>();
                AS.Play();
                CollisionManager.isPlay = true;
            }
        }
    }
}
