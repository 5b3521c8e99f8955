/*
 * Plays sounds from one scene object: Awake stores the object in the static instance and caches
 * every AudioSource on it. The play methods then route clips to those sources by index: source 0
 * carries the OB, stuck, button and ground-hit sounds, source 1 the shot, and source 2 the cup-in.
 * The object therefore needs at least three AudioSources.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
    public static AudioController instance;
    AudioSource[] audio_source;
    public AudioClip fx_ob;
    public AudioClip fx_stuck;
    public AudioClip fx_cupin;
    public AudioClip fx_button_click;

    void Awake ()
    {
        instance = this;

        audio_source = GetComponents<AudioSource>();
    }

    public void playOB()
    {
        // Assigning the clip and calling Play replaces whatever source 0 was playing.
        audio_source[0].clip = fx_ob;
        audio_source[0].Play();
    }

    public void playStuck()
    {
        audio_source[0].clip = fx_stuck;
        audio_source[0].Play();
    }

    public void playClip(AudioClip clip, int nSrcIdx=0, float volumeScale = 1.0f)
    {
        // PlayOneShot layers the clip over the current sound without changing the source's
        // assigned clip.
        audio_source[nSrcIdx].PlayOneShot(clip, volumeScale);
    }

    public void playClipRestart(AudioClip clip, int nSrcIdx = 0)
    {
        audio_source[nSrcIdx].clip = clip;
        // Stopping first makes Play start the clip from the beginning.
        if (audio_source[nSrcIdx].isPlaying)
            audio_source[nSrcIdx].Stop();
        audio_source[nSrcIdx].Play();
    }

    public void playGroundHit(AudioClip clip, float volumeScale = 1.0f)
    {
        audio_source[0].PlayOneShot(clip, volumeScale);
    }

    public void playShoot(AudioClip clip)
    {
        audio_source[1].clip = clip;
        audio_source[1].Play();
    }

    public void playCupIn(AudioClip clip, float volumeScale = 1.0f)
    {
        audio_source[2].PlayOneShot(clip, volumeScale);
    }

    public void playButtonClick()
    {
        audio_source[0].clip = fx_button_click;
        audio_source[0].Play();
    }

}
