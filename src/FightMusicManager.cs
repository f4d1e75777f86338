using UnityEngine;

/// <summary>
/// Plays the next clip on each enable; after all clips, index runs past the array.
/// </summary>
public class FightMusicManager : MonoBehaviour
{
    public AudioSource audio;
    public int index;
    public AudioClip[] clips = new AudioClip[3];
    private void OnEnable()
    {
        audio.PlayOneShot(clips[index]);
        index++;
        
    }
}
