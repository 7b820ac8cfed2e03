using UnityEngine;

/// <summary>
/// Plays the game's sounds, found by name in Resources/Sound, through one AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private const string SOUND_PATH = "Sound/";
    private AudioSource mAudioSource;

    private void Awake()
    {
        mAudioSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        AudioClip clip = Resources.Load<AudioClip>(SOUND_PATH + name);
        if (clip == null)
        {
            Debug.LogError("sound not found : " + name);
            return;
        }
        mAudioSource.PlayOneShot(clip);
    }
}
