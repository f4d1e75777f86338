using UnityEngine;

/// <summary>
/// Plays the next clip on each enable; after the last clip it goes on from the first.
/// </summary>
public class FightMusicManager : MonoBehaviour
{
    public AudioSource audio;
    public int index;
    public AudioClip[] clips = new AudioClip[3];
    private void OnEnable()
    {
        audio.PlayOneShot(clips[index]);
        index = (index + 1) % clips.Length;
        
    }
}
