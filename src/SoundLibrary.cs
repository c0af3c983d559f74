/*
 * Plays one-shot sound effects through a single persistent AudioSource, which Init creates and
 * which must exist before PlaySoundClip is called. Each request maps a Sound value to a clip
 * loaded from Resources on every call; ChickenPok picks one of six clips at random. Values with no
 * case yield null and are silently skipped.
 */
using UnityEngine;

public class SoundLibrary : MonoBehaviour
{
    public enum Sound
    {
        BtnTap,
        ChickenPok = 10,
        Boom = 11,
        Cut = 12,
        PlayerDown = 13,
        EatEgg = 14
    }

    private static AudioSource source = null;

    public static void Init()
    {
        CreateAudioSource();
    }

    private static void CreateAudioSource()
    {
        GameObject obj = new GameObject();
        // The object survives scene loads, so Init needs to run only once; calling it again
        // creates another object and replaces the static source.
        GameObject.DontDestroyOnLoad(obj);
        obj.name = "AudioSource";
        source = obj.AddComponent<AudioSource>();
    }

    public static void PlaySoundClip(Sound sound)
    {
        AudioClip audioClip = GetAudioClip(sound);
        if (audioClip != null)
        {
            // PlayOneShot lets overlapping effects mix on the one source.
            source.PlayOneShot(audioClip);
        }
    }

    private static AudioClip GetAudioClip(Sound sound)
    {
        AudioClip result = null;
        switch (sound) {
            case Sound.BtnTap:
                result = Resources.Load<AudioClip>("Sounds/BUTTON_Clean_Tap_mono");
                break;
            case Sound.ChickenPok:
                result = GetRandomChickenPok();
                break;
            case Sound.Boom:
                result = Resources.Load<AudioClip>("Sounds/POP_Mouth_mono");
                break;
            case Sound.Cut:
                result = Resources.Load<AudioClip>("Sounds/UI_Click_Cut_mono");
                break;
            case Sound.PlayerDown:
                result = Resources.Load<AudioClip>("Sounds/DM-CGS-43");
                break;
            case Sound.EatEgg:
                result = Resources.Load<AudioClip>("Sounds/DM-CGS-21");
                break;
        }
        return result;
    }

    static AudioClip GetRandomChickenPok() {
        // Random.value lies in [0,1], so each of the first five clips gets 16% and the last gets
        // the remaining 20%, for values from 0.8 upward.
        float random = Random.value;
        if (random < .16f) return Resources.Load<AudioClip>("Sounds/chicken_2_bwak_02");
        if (random < .32f) return Resources.Load<AudioClip>("Sounds/chicken_2_bwak_hurt_01");
        if (random < .48f) return Resources.Load<AudioClip>("Sounds/chicken_2_bwak_hurt_02");
        if (random < .64f) return Resources.Load<AudioClip>("Sounds/chicken_2_cluck_bwak_soft_05");
        if (random < .8f) return Resources.Load<AudioClip>("Sounds/chicken_2_cluck_bwak_strong_05"  );
        return Resources.Load<AudioClip>("Sounds/chicken_cluck_bwak_single_01");
    }
}
