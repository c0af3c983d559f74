/*
 * Plays the chosen sound when the Button on this object is clicked; without a Button nothing is
 * wired, but OnAction can still be called directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayClipOnClick : MonoBehaviour
{
    public SoundLibrary.Sound sound;

    void Start ()
    {
        var button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OnAction);
        }
    }

    public void OnAction()
    {
        SoundLibrary.PlaySoundClip(sound);
    }
}
