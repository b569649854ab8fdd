/*
 * Data holders for the sound system, each set up through its constructor. SoundData is a named
 * clip. GenericSoundData records a playing sound with its source, start time, pause flag,
 * variation type and volume cap. PausedAudioSourceData is a paused source with the time it was
 * paused at. FadeData is a fade that refers to a playing sound's record, with its progress and
 * volume bounds. None has behaviour of its own, so the code that fills and reads them decides what
 * the values mean.
 */
using UnityEngine;

public class SoundData
{
    private string soundName;
    /// <summary>
    /// Name and clip can only be set inside this class, so outside code sees them as read-only.
    /// </summary>
    public string SoundName { get { return soundName; } private set { soundName = value; } }

    private AudioClip clip;
    public AudioClip Clip { get { return clip; } private set { clip = value; } }

    public SoundData(string zName, AudioClip zClip)
    {
        soundName = zName;
        clip = zClip;
    }
}

public class GenericSoundData
{
    public string name;
    public float timeStarted;
    public AudioSource audioSource;
    public bool pauseable;
    public string variationType;
    public float maxVolume;

    public GenericSoundData(string zAudioClipName, float zTimeStarted, AudioSource zAudioSource, bool zPauseable, string zVariationType, float zMaxVolume)
    {
        name = zAudioClipName;
        timeStarted = zTimeStarted;
        audioSource = zAudioSource;
        pauseable = zPauseable;
        variationType = zVariationType;
        maxVolume = zMaxVolume;
    }
}

public class PausedAudioSourceData
{
    public string audioSourceName;
    public AudioSource audioSource;
    public float timePausedAt;

    public PausedAudioSourceData(string zAudioSourceName, AudioSource zAudioSource, float zTimePausedAt)
    {
        audioSourceName = zAudioSourceName;
        audioSource = zAudioSource;
        timePausedAt = zTimePausedAt;
    }
}

public class FadeData
{
    public GenericSoundData genericSoundData;
    public string audioClip;
    public float fadeProgress;
    public float fadeMin;
    public float fadeMax;

    public FadeData(GenericSoundData zGenericSoundData, string zAudioClip, float zFadeProgress, float zFadeMin, float zFadeMax)
    {
        genericSoundData = zGenericSoundData;
        audioClip = zAudioClip;
        fadeProgress = zFadeProgress;
        fadeMin = zFadeMin;
        fadeMax = zFadeMax;
    }
}
