/*
 * Loads a clip from Resources and prepares this object's AudioSource for it, adding one if needed,
 * with linear rolloff from 1 to 50. Nothing plays until playTheSound is called.
 */
using UnityEngine;

public class PlayerSound : MonoBehaviour {

    private AudioSource source;

    public void setSound(string url)
    {
        AudioClip clip = (AudioClip)Resources.Load(url, typeof(AudioClip));
        PlayAudioClip(clip);
    }

    void Start()
    {

    }

    private void PlayAudioClip(AudioClip clip)
    {
        // A missing clip leaves any earlier source and clip as they were.
        if(clip == null)
        {
            return;
        }
        source = (AudioSource)GetComponent("AudioSource");
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        source.clip = clip;
        source.minDistance = 1;
        source.maxDistance = 50;
        source.rolloffMode = AudioRolloffMode.Linear;
        source.transform.position = transform.position;
    }

    public void playTheSound()
    {
        // source stays null until setSound has loaded a clip, so calling this first throws.
        source.Play();
    }

    void Update()
    {
       
    }
}
