using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{
    public AudioClip[] clips;
    private static SoundManagerScript instance;
    private AudioSource audioSrc;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        audioSrc = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the clip of that name once: "ouch", "power", "candy" or "magnet".
    /// </summary>
    public static void PlaySound(string clip)
    {
        foreach (AudioClip sound in instance.clips) {
            if (sound.name == clip) {
                instance.audioSrc.PlayOneShot(sound);
            }
        }
    }
}
