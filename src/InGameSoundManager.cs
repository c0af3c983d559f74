/*
 * Plays game sounds in reaction to events. In Start it subscribes to the game's start event and to
 * the unit spawner's spawn event. Each game start hands over the new Me, whose death and
 * egg-collect events are then hooked to their own clips.
 */
using UnityEngine;

public class InGameSoundManager : MonoBehaviour
{
    private Me linkedMe;

    void Start ()
    {
        Game.GetInstance().OnStart += Handle_OnStart;

        Game.GetInstance().unitSpawner.OnSpawn += UnitSpawner_OnSpawn;
	}

    private void UnitSpawner_OnSpawn(GameObject obj)
    {
        // Spawned units are told apart by tag: chick tags play one clip, egg tags another, and any
        // other tag plays nothing.
        if (obj.tag == Constants.TagChick || obj.tag == Constants.TagChickGold)
        {
            SoundLibrary.PlaySoundClip(SoundLibrary.Sound.ChickenPok);
        }
        else if (obj.tag == Constants.TagEgg || obj.tag == Constants.TagEggGold)
        {
            SoundLibrary.PlaySoundClip(SoundLibrary.Sound.Boom);
        }
    }

    private void Handle_OnStart(Me obj)
    {
        // Subscribing here rather than in Start is needed because the Me is only handed over when
        // a game starts.
        linkedMe = obj;
        linkedMe.OnDead += Obj_OnDead;
        linkedMe.OnCollectEgg += Obj_OnCollectEgg;
    }

    private void Obj_OnDead(bool obj)
    {
        SoundLibrary.PlaySoundClip(SoundLibrary.Sound.PlayerDown);
    }

    private void Obj_OnCollectEgg(GameObject obj)
    {
        SoundLibrary.PlaySoundClip(SoundLibrary.Sound.EatEgg);
    }
}
