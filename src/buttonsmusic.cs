/*
 * Plays the first clip in Sound on the given AudioSource when clic runs.
 */
using UnityEngine;

public class buttonsmusic : MonoBehaviour
{
    public AudioClip[] Sound;
    public AudioSource a;
    public void clic()
    {
        a.clip = Sound[0];
        a.Play();
    }
}
