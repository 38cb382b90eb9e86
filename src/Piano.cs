using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads 12 note clips from Resources and plays one by index.
/// </summary>
public class Piano : MonoBehaviour
{

    AudioSource myAS;
    List<AudioClip> myACs;

    // Use this for initialization
    void Start()
    {
        // initialize the Piano, and then load all note sounds
        myAS = GetComponent<AudioSource>();
        LoadNoteSounds();
    }

    void LoadNoteSounds()
    {
        // initialize the AudioClip List
        myACs = new List<AudioClip>();

        // 12 notes
        for (int i = 0; i < 12; i++)
        {
            // Clips must be named 0 to 11 under Resources/Sounds/MusicNotes; a missing one is
            // added as null.
            AudioClip myAC = Resources.Load<AudioClip>("Sounds/MusicNotes/" + i);
            myACs.Add(myAC);
        }
    }

    /// <summary>
    /// i must be 0 to 11, or indexing the list throws.
    /// </summary>
    public void PlaySounds(int i)
    {
        myAS.clip = myACs[i];
        myAS.Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
