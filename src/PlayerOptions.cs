/*
 * Exposes the audio options as properties that read and write Player.Data.options directly, so
 * they follow whichever save Player.Data currently returns. UpdateMusicVolume and UpdateSfxVolume
 * store the new value, raise the save-needed event for OnDataUpdateNeedSaveEvent listeners, then
 * pass the stored value to SoundManager. ToggleMute flips the stored flag and then calls
 * SoundManager.ToggleMuteAllAudio.
 */
using UnityEngine;
using System.Xml.Serialization;

public class PlayerOptions : SingletonMonoBehaviour<PlayerOptions>
{
    PlayerOptionData OptionData{
        get{
            return Player.Data.options;
        }
    }

    private SafeEvent<DataUpdatedNeedSaveEvent> onDataUpdateNeedSaveEvent = new SafeEvent<DataUpdatedNeedSaveEvent>();

    public float MusicVolume{
        get
        {
            return OptionData.musicVolume;
        }
        set{
            OptionData.musicVolume = value;
        }
    }

    public float SfxVolume{
        get
        {
            return OptionData.sfxVolume;
        }
        set{
            OptionData.sfxVolume = value;
        }
    }

    public bool Mute{
        get{
            return OptionData.mute;
        }
        set{
            OptionData.mute = value;
        }
    }

    public void UpdateMusicVolume(float zNewVolume)
    {
        MusicVolume = zNewVolume;
        // The value is stored before this event fires, so a listener that saves already sees it.
        onDataUpdateNeedSaveEvent.Trigger(new DataUpdatedNeedSaveEvent());
        SingletonMonoBehaviour<SoundManager>.Instance.ChangeMusicVolume(MusicVolume);
    }

    public void UpdateSfxVolume(float zNewVolume)
    {
        SfxVolume = zNewVolume;
        onDataUpdateNeedSaveEvent.Trigger(new DataUpdatedNeedSaveEvent());
        SingletonMonoBehaviour<SoundManager>.Instance.ChangeSFXVolume(SfxVolume);
    }

    public void ToggleMute()
    {
        Mute = !Mute;
        
        SingletonMonoBehaviour<SoundManager>.Instance.ToggleMuteAllAudio();
    }



    public IListenableEvent<DataUpdatedNeedSaveEvent> OnDataUpdateNeedSaveEvent {
        get {
            return onDataUpdateNeedSaveEvent;
        }
    }
}
