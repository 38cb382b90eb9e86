using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    AudioSource audioSource;
    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Fetches the source again because this can be called before Start has run.
    /// </summary>
    public void PlayAudio(AudioClip audio)
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = audio;
        audioSource.Play();
    }

    /// <summary>
    /// Replays whatever clip PlayAudio last set; needs Start or PlayAudio to have run first.
    /// </summary>
    public void RepeatAudio()
    {
        audioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
