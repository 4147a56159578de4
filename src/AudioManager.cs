/*
 * Plays named sound effects for any caller that reaches the static Instance, using the first clip
 * with that name and warning when none matches.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    [SerializeField]
    private AudioSource sfxSource;
    [SerializeField]
    private AudioClip[] sfxClips;

    private void Awake()
    {
        Instance = this;
    }

    public void PlaySFX(string clipName)
    {
        foreach (AudioClip clip in sfxClips)
        {
            if (clip.name == clipName)
            {
                sfxSource.PlayOneShot(clip);
                return;
            }
        }
        Debug.LogWarning("Sound " + clipName + " not found!");
    }
}
