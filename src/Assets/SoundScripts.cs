using UnityEngine;

public class SoundScripts : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip wind;

    // Start is called before the first frame update
    void Start()
    {
        // Plays once when the object starts. PlayOneShot does not loop.
        audioSource.PlayOneShot(wind);
    }
}
