/*
 * Plays the chosen sound once when the object starts.
 */
using UnityEngine;

public class PlayClipOnStart : MonoBehaviour {
    public SoundLibrary.Sound sound;

    public void Start()
    {
        SoundLibrary.PlaySoundClip(sound);
    }
}
