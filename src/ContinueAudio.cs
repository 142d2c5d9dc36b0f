/*
 * Keeps one background music player alive across scene loads: another object already named
 * Background Music makes this one destroy itself, the survivor is kept by DontDestroyOnLoad, and
 * PlayMusic does not restart a track that is already playing.
 */
using UnityEngine;

public class ContinueAudio : MonoBehaviour
{
    AudioSource Audio;

    void Awake()
    {
        if (GameObject.Find("Background Music") && GameObject.Find("Background Music") != transform.gameObject)
        {
            Destroy(transform.gameObject);
            return;
        }

        DontDestroyOnLoad(transform.gameObject);
        Audio = transform.GetComponent<AudioSource>();
    }
    public void PlayMusic()
    {
        if (Audio.isPlaying)
            return;

        Audio.Play();
    }
    public void StopMusic()
    {
        Audio.Stop();
    }
}
