/*
 * Plays game audio through one background music source plus child AudioSources it creates on
 * demand. Looping sources go in loopSources, one per variation type. One-shot sources go in pools
 * in allOneShotSources, keyed by trigger. Clips are found by name in allAudio, while per-sound
 * volume caps, occurrence limits and pause flags come from DataLibrary audio data. Update drives
 * the background crossfade, the firewall loop fade and the general fadeList every frame. Paused
 * sources are recorded with their playback time in two lists, one for in-game pauses and one for
 * application pauses, so each kind can be resumed separately.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    public const float kFULL_VOLUME = 1f;

    [SerializeField]
    private AudioSource backgroundSource;
    [SerializeField]
    private List<string> backgroundClipNames;
    [SerializeField]
    private List<AudioClip> backgroundClips;

    /// <summary>
    /// Minimum seconds between starts for one trigger. AddOneShotToList drops a request that
    /// arrives within this gap of the first playing instance in the pool.
    /// </summary>
    [SerializeField]
    private float oneShotTimeGap = 0.01f;
    /// <summary>
    /// Fade rates for the firewall loop, the music and fadeList entries. Each Update adds
    /// Time.fixedDeltaTime times the speed to a progress value that Lerp clamps to 0..1. For
    /// example, with a fixedDeltaTime of 0.02 and a speed of 2, each frame adds 0.04, so the fade
    /// ends after 25 frames.
    /// </summary>
    [SerializeField]
    private float firewallFadeSpeed;
    [SerializeField]
    private float backgroundFadeSpeed;
    [SerializeField]
    private float fadeSpeed;

    /// <summary>
    /// Holds sources paused by OnApplicationPause, kept apart from in-game pauses. Resuming the app
    /// therefore does not also resume sounds the game paused, since those were no longer playing
    /// and were not recorded again.
    /// </summary>
    private List<PausedAudioSourceData> applicationPausedAudioSourceDataList = new List<PausedAudioSourceData>();
    /// <summary>
    /// Holds sources paused by Pause or CompletePause(false). IsSourcePaused searches this list by
    /// name, and FadeUpdate keeps entries for stopped sources while the list is non-empty.
    /// </summary>
    private List<PausedAudioSourceData> pausedAudioSourceDataList = new List<PausedAudioSourceData>();
    /// <summary>
    /// Child objects that hold the created sources, named after their variation type or trigger.
    /// AddOneShotToList finds a pool's child by that name when it adds further AudioSources.
    /// </summary>
    [SerializeField]
    private List<GameObject> soundManagersChildren = new List<GameObject>();

    /// <summary>
    /// One-shot pools keyed by trigger, which is the variation type or, when none is given, the
    /// clip name. Each pool grows up to the trigger's MaxOccurences, after which its oldest source
    /// is reused.
    /// </summary>
    private Dictionary<string, List<GenericSoundData>> allOneShotSources = new Dictionary<string, List<GenericSoundData>>();
    /// <summary>
    /// Name-to-clip table searched by every play call and by ChangeAudioArea.
    /// </summary>
    private List<SoundData> allAudio = new List<SoundData>();
    /// <summary>
    /// A new clip for a variation type that is already here reuses that type's source instead of
    /// creating another.
    /// </summary>
    private List<GenericSoundData> loopSources = new List<GenericSoundData>();

    /// <summary>
    /// Set by LevelFinished to block PlayLoop and the hub loop until ChangeAudioArea clears it.
    /// </summary>
    private bool levelFinished     = false;
    /// <summary>
    /// Stays true until a newly started background clip has played past the zero threshold, so the
    /// loop-start jump skips the clip's first start.
    /// </summary>
    private bool isNewBackgroundClip = true;

    /// <summary>
    /// Firewall loop fade: the volume lerps from min to max as progress goes from 0 to 1. A fade-in
    /// uses a min of 0 and a fade-out a max of 0, and reaching volume 0 stops the source.
    /// </summary>
    private float firewallFadeProgress = 0f;
    private float firewallFadeMin = 0f;
    private float firewallFadeMax = 0f;

    /// <summary>
    /// Background fade, with the same scheme as the firewall fields. Reaching volume 0 stops the
    /// music and re-enters ChangeAudioArea with newBackgroundClip, which is how one clip fades out
    /// and the next fades in.
    /// </summary>
    private float backgroundFadeProgress = 0f;
    private float backgroundFadeMin = 0f;
    private float backgroundFadeMax = 0f;
    /// <summary>
    /// Name of the current or incoming music clip, also used to look up its audio data for caps and
    /// loop start.
    /// </summary>
    private string newBackgroundClip;

    /// <summary>
    /// Fades for loops other than the firewall loop. An entry is dropped once its source stops,
    /// unless an in-game pause is recorded.
    /// </summary>
    private List<FadeData> fadeList = new List<FadeData>();

    void Start()
    {
        EnsureInitialised();
    }

    private void EnsureInitialised()
    {
        // Reassigns allAudio to what the AssetLibrary returns, then appends the serialized
        // background clips. Start calls this, and so does every ChangeAudioArea.
        allAudio = SingletonMonoBehaviour<AssetLibrary>.Instance.GetAudio();

        // Names and clips are paired by index, so backgroundClips needs at least as many entries
        // as backgroundClipNames.
        for (int i = 0; i < backgroundClipNames.Count; ++i)
        {
            allAudio.Add(new SoundData(backgroundClipNames[i], backgroundClips[i]));
        }
    }

    void Update()
    {
        // The background fade runs every frame. fadeList and the firewall fade advance only while
        // at least one loop source exists.
        BackgroundSourceUpdate();

        if (loopSources.Count != 0)
        {
            FadeUpdate();
            FirewallLoopSourceUpdate();
        }
    }

    /// <summary>
    /// Sounds go to the application pause list so that in-game pauses stay put on resume.
    /// Background music is stopped and then played again, not paused with a recorded time.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            CompletePause(true);
            backgroundSource.Stop();
        }
        else
        {
            CompleteUnPause(true);
            backgroundSource.Play();
        }
    }

    /// <summary>
    /// Loops are matched first, by their current clip name, and then one-shot pools by key. A
    /// one-shot counts as playing if any source in its pool plays. A one-shot played under a
    /// separate trigger is therefore only found by that trigger.
    /// </summary>
    public bool IsSourcePlaying(string zAudioClip)
    {
        if (loopSources.Exists(x => x.name == zAudioClip))
        {
            return loopSources.Find(x => x.name == zAudioClip).audioSource.isPlaying;
        }

        List<GenericSoundData> oneShotSources;
        if (allOneShotSources.TryGetValue(zAudioClip, out oneShotSources))
        {
            return IsAnOccurencePlaying(oneShotSources);
        }

        Debug.LogWarning("Can't Find: " + zAudioClip);
        return false;
    }

    public bool IsSourcePaused(string zAudioClip)
    {
        // Matches the clip name stored at pause time, and only among in-game pauses.
        return pausedAudioSourceDataList.Exists(x => x.audioSourceName == zAudioClip);
    }

    public void PlayLoopVariation(string zVariationType, string zVariationName)
    {
        BeginSample( "PlayLoopVariation" );

        // Plays only when zVariationName is listed among the variations of zVariationType's audio
        // data. The loop source is then keyed by the type, so variations of one type replace each
        // other.
        if (HasAudioDataVariation(zVariationType, zVariationName))
        {
            PlayLoop(zVariationName, zVariationType);
        }

        EndSample();
    }

    public void PlayLoop(string zAudioClip, string zVariationType)
    {
        BeginSample("PlayLoop");

        // Once the level has finished, loops are refused until ChangeAudioArea resets the flag.
        if (levelFinished)
        {
            return;
        }

        // An empty type makes the clip its own type, so plain loops get one source per clip.
        if (zVariationType == string.Empty)
        {
            zVariationType = zAudioClip;
        }

        // Unknown clip names fall through and nothing plays.
        SoundData audioClipToPlay = allAudio.Find(x => x.SoundName.Equals(zAudioClip));

        if (audioClipToPlay != null)
        {
            GenericSoundData soundSourceToUpdate = loopSources.Find(x => x.variationType.Equals(zVariationType));

            if (soundSourceToUpdate != null)
            {
                // The source is renamed to the new clip so that name-based calls such as StopLoop,
                // FadeIn and IsSourcePlaying find it.
                soundSourceToUpdate.name = zAudioClip;
                soundSourceToUpdate.audioSource.clip = audioClipToPlay.Clip;
                soundSourceToUpdate.audioSource.Play();
            }
            else
            {
                // Audio data is looked up by variation type, which supplies the volume cap, the
                // pause flag and the name stored on the source.
                AudioData audioData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zVariationType);

                GameObject child = gameObject.CreateChild(zVariationType);
                AudioSource newAudioSource = child.gameObject.AddComponent<AudioSource>();
                soundManagersChildren.Add(child);

                newAudioSource.clip = audioClipToPlay.Clip;
                newAudioSource.loop = true;
                newAudioSource.playOnAwake = false;
                // The volume is the SFX option scaled by the cap as a percentage. For example, an
                // option of 0.5 with a MaxVolume of 80 gives 0.4.
                newAudioSource.volume = ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.SfxVolume, audioData.MaxVolume);
                newAudioSource.mute = SingletonMonoBehaviour<PlayerOptions>.Instance.Mute;

                GenericSoundData newLoopSource = new GenericSoundData(zAudioClip, Time.time, newAudioSource, audioData.Pauseable, audioData.AudioName, audioData.MaxVolume);
                loopSources.Add(newLoopSource);
                newAudioSource.Play();
            }
        }

        EndSample();
    }

    /// <summary>
    /// Drives the hubInfectionLoop pitch from zProportion. 0 gives pitch 1 and stops the loop, 0.5
    /// gives 2, and 1 gives 3; Lerp clamps values above 1 to 3. Nothing happens until some loop
    /// source exists. If the hub loop is missing it is created, but only when the proportion is
    /// non-zero.
    /// </summary>
    public void UpdateHubLoop( float zProportion)
    {
        BeginSample("UpdateHubLoop");

        if (loopSources.Count != 0)
        {
            GenericSoundData soundSourceToUpdate = loopSources.Find(x => x.name.Equals("hubInfectionLoop"));

            if (soundSourceToUpdate != null && !levelFinished)
            {
                AudioSource infectionloop = soundSourceToUpdate.audioSource;

                if (!infectionloop.isPlaying)
                {
                    // PlayLoop reuses this same source, so the pitch set next applies to the
                    // restarted loop.
                    PlayLoop("hubInfectionLoop", string.Empty);
                }

                infectionloop.pitch = Mathf.Lerp(1, 3, zProportion);

                if (zProportion == 0)
                {
                    infectionloop.Stop();
                }
            }
            else if (soundSourceToUpdate == null && zProportion != 0)
            {
                PlayLoop("hubInfectionLoop", string.Empty);
            }
        }

        EndSample();
    }

    /// <summary>
    /// Stops the source but keeps it, so a later PlayLoop with the same type reuses it.
    /// </summary>
    public void StopLoop(string zAudioToStop)
    {
        if (loopSources.Count != 0)
        {
            GenericSoundData audioToStop = loopSources.Find(x => x.name.Equals(zAudioToStop));

            if (audioToStop != null)
            {
                audioToStop.audioSource.Stop();
            }
        }
    }

    public void PlayOneShotWithBackgroundStop(string zAudioClip, string zVariation = "")
    {
        // The music is stopped outright rather than faded, and the one-shot plays at normal pitch.
        backgroundSource.Stop();
        PlayOneShot(zAudioClip, zVariation, 1);
    }

    public void PlayPitchChangedOneShot( string zVariationType,string zAudioClip, float zNewPitch)
    {
        PlayOneShotVariation(zVariationType, zAudioClip, zNewPitch);
    }

    public void PlayRandomPitchOneShot(string zVariationName, string zVariationType = "")
    {
        // The float overload of Random.Range gives a pitch anywhere from 1 to 3. The first
        // argument is used as the clip name and the second as the trigger.
        float newPitch = Random.Range(1.0f, 3.0f);
        PlayOneShot(zVariationName ,zVariationType, newPitch);
    }

    public void PlayOneShotVariation(string zVariationType, string zVariationName, float zNewPitch = 1.0f)
    {
        BeginSample( "PlayOneShotVariation" );
        // Only listed variations play. The variation type is the pool key, so all variations of a
        // type share one pool and one occurrence limit.
        if (HasAudioDataVariation(zVariationType, zVariationName))
        {
            PlayOneShot(zVariationName, zVariationType, zNewPitch);
        }
        EndSample();
    }

    public void PlayRandomOneShotVariation(string zTrigger)
    {
        BeginSample("PlayRandomOneShotVariation");
        AudioData audioDataForVariationsToChooseFrom = SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zTrigger);
        // The type needs at least one variation. The int overload of Random.Range excludes its
        // upper bound, so with 3 variations the index is 0, 1 or 2.
        int numberOfVariations = audioDataForVariationsToChooseFrom.Variation.Length;

        int randomVariationIndex = Random.Range(0, numberOfVariations);
        string randomVariationName = audioDataForVariationsToChooseFrom.Variation[randomVariationIndex].VariationName;
        PlayOneShot(randomVariationName, zTrigger);
        EndSample();
    }

    public void PlayOneShot(string zAudioClip, string zVariationTrigger = "", float zNewPitch = 1)
    {
        BeginSample("PlayOneShot");

        // Without a trigger, the clip name becomes the pool key.
        if (zVariationTrigger == string.Empty)
        {
            zVariationTrigger = zAudioClip;
        }

        SoundData audioClipToPlay = allAudio.Find(x => x.SoundName.Equals(zAudioClip));

        if (audioClipToPlay != null)
        {
            // The pool is created on first use so that AddOneShotToList always finds its key.
            if (!allOneShotSources.ContainsKey(zVariationTrigger))
            {
                allOneShotSources.Add(zVariationTrigger, new List<GenericSoundData>());
            }

            AddOneShotToList(audioClipToPlay, zVariationTrigger, zNewPitch);
        }

        EndSample();
    }

    public void FadeIn(string zAudioClip)
    {
        BeginSample( "FadeIn" );
        // The loop is started first, because the non-firewall branch below looks it up by name. A
        // source that already existed keeps its current volume until the next Update applies the
        // fade start.
        PlayLoop(zAudioClip, string.Empty);

        // The firewall loop uses its own fields, driven by FirewallLoopSourceUpdate, and fades
        // from 0 up to its capped SFX volume.
        if (zAudioClip.Equals("firewallLoopAttack"))
        {
            firewallFadeMin = 0;
            firewallFadeMax = ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.SfxVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zAudioClip).MaxVolume);
            firewallFadeProgress = 0;
        }
        else
        {
            GenericSoundData audioToFade = loopSources.Find(x => x.name.Equals(zAudioClip));

            if (audioToFade != null)
            {
                // Fades from 0 up to the capped SFX volume. The fade is only added when a loop
                // with this clip name exists.
                fadeList.Add(new FadeData(audioToFade, zAudioClip, 0, 0,ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.SfxVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zAudioClip).MaxVolume)));
            }
        }

        EndSample();
    }

    public void FadeOut(string zAudioClip)
    {
        BeginSample("FadeOut");

        // The firewall fields are set even if the firewall loop is not running.
        if (zAudioClip.Equals("firewallLoopAttack"))
        {
            firewallFadeMin = ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.SfxVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zAudioClip).MaxVolume);
            firewallFadeMax = 0;
            firewallFadeProgress = 0;

        }
        else
        {
            GenericSoundData audioToFade = loopSources.Find(x => x.name.Equals(zAudioClip));

            if (audioToFade != null)
            {
                // Fades from the capped SFX volume down to 0. When the volume reaches 0,
                // FadeUpdate stops the source and the entry is later dropped.
                fadeList.Add(new FadeData(audioToFade, zAudioClip, 0, ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.SfxVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zAudioClip).MaxVolume), 0));
            }
        }
        EndSample();
    }

    /// <summary>
    /// Switches music in two passes. If music is playing, this pass only stores the new name and
    /// starts a fade-out. When BackgroundSourceUpdate sees volume 0, it stops the source and calls
    /// this again. That second call finds nothing playing, loads the new clip at volume 0 and fades
    /// it in.
    /// </summary>
    public void ChangeAudioArea(string zAudioClip)
    {
        newBackgroundClip = zAudioClip;

        // Clearing the flag lets loops play again after LevelFinished.
        levelFinished = false;

        EnsureInitialised();

        SoundData audioClipToPlay = allAudio.Find(x => x.SoundName.Equals(zAudioClip));

        // A name with no clip still replaces newBackgroundClip, which later volume and loop-start
        // lookups use.
        if (audioClipToPlay == null)
        {
            // No background clip for this area
            return;
        }
        
        if (backgroundSource.isPlaying)
        {
            // The fade-out starts from a volume computed with the incoming clip's cap, since
            // newBackgroundClip already holds the new name.
            backgroundFadeMin = ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.MusicVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(newBackgroundClip).MaxVolume);
            backgroundFadeMax = 0;
            backgroundFadeProgress = 0;
        }
        else if (backgroundSource.clip == null || !backgroundSource.isPlaying)
        {
            // The second pass, reached whenever nothing is playing: the clip is set to loop and
            // starts silent so the fade below can raise it.
            backgroundSource.clip = audioClipToPlay.Clip;
            backgroundSource.loop = true;
            backgroundSource.volume = 0;
            backgroundSource.Play();

            backgroundFadeMax = ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.MusicVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zAudioClip).MaxVolume);
            backgroundFadeMin = 0;
            backgroundFadeProgress = 0;
        }

        // The loop-start jump waits until this clip has played past the zero threshold.
        isNewBackgroundClip = true;
    }

    /// <summary>
    /// Level 0 first gets the office music. Then every map location except NONE is scanned, and
    /// each level with a matching index calls ChangeAudioArea with the location's enum name plus
    /// _BACKGROUND. A later match replaces the pending clip set by an earlier one.
    /// </summary>
    public void SetLevelBackgroundAudio(int zLevelId)
    {
        if (zLevelId == 0)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.ChangeAudioArea("OFFICE_BACKGROUND");
        }

        foreach (eMapLocation location in System.Enum.GetValues(typeof(eMapLocation)))
        {
            if (location == eMapLocation.NONE)
            {
                continue;
            }
            MapLocationData missionMapLocation = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(location);
            foreach (MapLocationLevel level in missionMapLocation.Levels)
            {
                if (level.LevelIndex == zLevelId)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.ChangeAudioArea(location.ToString() + "_BACKGROUND");
                }
            }
        }
    }

    public void Stop()
    {
        // Only pauseable one-shots are stopped, but every loop is stopped.
        if (allOneShotSources.Count != 0)
        {
            foreach (List<GenericSoundData> soundList in allOneShotSources.Values)
            {
                foreach (GenericSoundData soundData in soundList)
                {
                    if (soundData.pauseable)
                    {
                        soundData.audioSource.Stop();
                    }
                }
            }
        }

        if (loopSources.Count != 0)
        {
            foreach (GenericSoundData soundData in loopSources)
            {
                soundData.audioSource.Stop();
            }
        }

        // The background clip is detached and passed to Resources.UnloadAsset. The source and its
        // fade fields stay as they are.
        AudioClip backgroundClip = backgroundSource.clip;
        backgroundSource.clip = null;

        if (backgroundClip != null)
        {
            Resources.UnloadAsset(backgroundClip); 
        }

        // Only in-game pause records are dropped; the application pause list is kept.
        pausedAudioSourceDataList.Clear();
    }

    /// <summary>
    /// Pauses every playing, pauseable one-shot and loop. Each is recorded in the application list
    /// for an app pause and in the in-game list otherwise. Sources already paused are not playing,
    /// so they are never recorded twice.
    /// </summary>
    public void CompletePause(bool applicationPause = false)
    {
        if (allOneShotSources.Count != 0)
        {
            foreach (List<GenericSoundData> soundList in allOneShotSources.Values)
            {
                foreach (GenericSoundData soundData in soundList)
                {
                    if (soundData.pauseable && soundData.audioSource.isPlaying)
                    {
                        if (!applicationPause)
                        {
                            PauseSource(soundData, pausedAudioSourceDataList);
                        }
                        else
                        {
                            PauseSource(soundData, applicationPausedAudioSourceDataList);
                        }
                    }
                }
            }
        }

        if (loopSources.Count != 0)
        {
            foreach (GenericSoundData soundData in loopSources)
            {
                if (soundData.pauseable && soundData.audioSource.isPlaying)
                {
                    if (!applicationPause)
                    {
                        PauseSource(soundData, pausedAudioSourceDataList);
                    }
                    else
                    {
                        PauseSource(soundData, applicationPausedAudioSourceDataList);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks for a loop of this variation type first. Only when none exists are one-shot sources of
    /// that type paused. Unlike CompletePause, the pauseable flag is not checked here.
    /// </summary>
    public void Pause(string zVariationType)
    {
        GenericSoundData loopSourceData = loopSources.Find(x => x.variationType == zVariationType);

        if (loopSourceData != null && loopSourceData.audioSource.isPlaying)
        {
            PauseSource(loopSourceData, pausedAudioSourceDataList);
        }

        if (loopSourceData == null)
        {
            foreach (List<GenericSoundData> soundList in allOneShotSources.Values)
            {
                foreach (GenericSoundData soundData in soundList)
                {
                    if (soundData.variationType == zVariationType && soundData.audioSource.isPlaying)
                    {
                        PauseSource(soundData, pausedAudioSourceDataList);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resumes each recorded source from its stored time and empties only the list that matches the
    /// kind of pause.
    /// </summary>
    public void CompleteUnPause(bool applicationUnpause = false)
    {
        if (!applicationUnpause)
        {
            foreach (PausedAudioSourceData audioSourceData in pausedAudioSourceDataList)
            {
                UnPauseSource(audioSourceData);
            }
            pausedAudioSourceDataList.Clear();
        }
        else
        {
            foreach (PausedAudioSourceData audioSourceData in applicationPausedAudioSourceDataList)
            {
                UnPauseSource(audioSourceData);
            }
            applicationPausedAudioSourceDataList.Clear();
        }
    }

    /// <summary>
    /// Mirrors Pause. A loop of the type is resumed if it was recorded. Otherwise every one-shot of
    /// that type found in the in-game list is resumed and its record removed. Records in the
    /// application list are never touched here.
    /// </summary>
    public void UnPause(string zVariationType)
    {
        GenericSoundData loopSourceData = loopSources.Find(x => x.variationType == zVariationType);

        if (loopSourceData == null)
        {
            foreach (List<GenericSoundData> soundList in allOneShotSources.Values)
            {
                foreach (GenericSoundData soundData in soundList)
                {
                    if (soundData.variationType == zVariationType)
                    {
                        PausedAudioSourceData pausedDataToUnpause = pausedAudioSourceDataList.Find(x => x.audioSource == soundData.audioSource);

                        if (pausedDataToUnpause != null)
                        {
                            UnPauseSource(pausedDataToUnpause);
                            pausedAudioSourceDataList.Remove(pausedDataToUnpause);
                        }
                    }
                }
            }
        }
        else
        {
            PausedAudioSourceData pausedDataToUnpause = pausedAudioSourceDataList.Find(x => x.audioSource == loopSourceData.audioSource);

            if (pausedDataToUnpause != null)
            {
                UnPauseSource(pausedDataToUnpause);
                pausedAudioSourceDataList.Remove(pausedDataToUnpause);
            }
        }
    }

    public void LevelFinished()
    {
        // Stop runs after the flag is set, so loops stay blocked until ChangeAudioArea.
        levelFinished = true;
        Stop();
    }

    /// <summary>
    /// Matches a loop by clip name, or else every source in the one-shot pool with that key. In
    /// both cases the cap comes from the audio data for zAudioClip.
    /// </summary>
    public void ChangeSourceVolume(string zAudioClip, float zNewVolume)
    {
        if (loopSources.Exists (x => x.name == zAudioClip))
        {
            loopSources.Find(x => x.name == zAudioClip).audioSource.volume = ConvertVolume(zNewVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zAudioClip).MaxVolume);
        }
        else
        {
            List<GenericSoundData> oneShotSources;
            if (allOneShotSources.TryGetValue(zAudioClip, out oneShotSources))
            {
                foreach (GenericSoundData sound in oneShotSources)
                {
                    sound.audioSource.volume = ConvertVolume(zNewVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zAudioClip).MaxVolume);
                }
            }
        }
    }

    public void ChangeMusicVolume(float zNewVolume)
    {
        // A fade-in gets a new target and a fade-out a new start; the level reaches the new volume
        // as the fade progresses, or at once if the fade has already finished.
        float volume = ConvertVolume(zNewVolume, SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(newBackgroundClip).MaxVolume);
        if (backgroundFadeMin == 0)
        {
            backgroundFadeMax = volume;
        }
        else
        {
            backgroundFadeMin = volume;
        }
    }

    /// <summary>
    /// Rescales each one-shot and loop by its own stored cap, then retargets running fadeList
    /// fades. The firewall fade fields are not changed.
    /// </summary>
    public void ChangeSFXVolume(float zNewVolume)
    {
        if (allOneShotSources.Count != 0)
        {
            foreach (List<GenericSoundData> soundList in allOneShotSources.Values)
            {
                foreach (GenericSoundData soundData in soundList)
                {
                    soundData.audioSource.volume = ConvertVolume(zNewVolume, soundData.maxVolume);
                }
            }
        }

        if (loopSources.Count != 0)
        {
            foreach (GenericSoundData soundData in loopSources)
            {
                soundData.audioSource.volume = ConvertVolume(zNewVolume, soundData.maxVolume);
            }
        }

        if (fadeList.Count != 0)
        {
            foreach (FadeData fadeData in fadeList)
            {
                // Running fade-ins get a new target and fade-outs a new start, or they would
                // restore the old SFX volume.
                float volume = ConvertVolume(zNewVolume, fadeData.genericSoundData.maxVolume);
                if (fadeData.fadeMax != 0)
                {
                    fadeData.fadeMax = volume;
                }
                else
                {
                    fadeData.fadeMin = volume;
                }
            }
        }
    }

    /// <summary>
    /// Each source's mute is flipped on its own rather than set to one value.
    /// BackgroundSourceUpdate rewrites the background mute from PlayerOptions on the next Update.
    /// </summary>
    public void ToggleMuteAllAudio()
    {
        if (allOneShotSources.Count != 0)
        {
            foreach (List<GenericSoundData> soundList in allOneShotSources.Values)
            {
                foreach (GenericSoundData soundData in soundList)
                {
                    soundData.audioSource.mute = !soundData.audioSource.mute;
                }
            }
        }

        if (loopSources.Count != 0)
        {
            foreach (GenericSoundData soundData in loopSources)
            {
                soundData.audioSource.mute = !soundData.audioSource.mute;
            }
        }

        backgroundSource.mute = !backgroundSource.mute;
    }

    /// <summary>
    /// Treats volumeCap as a percentage of the option value. For example, a cap of 50 with an
    /// option of 1 gives 0.5, and a cap of 100 with an option of 0.8 gives 0.8.
    /// </summary>
    private float ConvertVolume(float zNewVolume, float volumeCap)
    {
        return volumeCap / 100.0f * zNewVolume;
    }

    /// <summary>
    /// Walks the dictionary to the pool for this trigger. If some instance plays and the first
    /// playing one started within oneShotTimeGap, the request is dropped. Otherwise the pool either
    /// gains a new source or restarts its oldest one with the new clip and pitch.
    /// </summary>
    private void AddOneShotToList(SoundData zAudioClip, string zVariationTrigger, float zNewPitch = 1)
    {
        foreach (KeyValuePair<string, List<GenericSoundData>> soundList in allOneShotSources)
        {
            if (soundList.Key == zVariationTrigger)
            {
                List<GenericSoundData> sameSoundSources = soundList.Value;
                AudioData audioDataObj = SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zVariationTrigger);
                int maxOccurrences = audioDataObj.MaxOccurences;

                if (IsAnOccurencePlaying(sameSoundSources))
                {
                    float currentTime = Time.time;
                    foreach (GenericSoundData instanceOfThisSound in sameSoundSources)
                    {
                        if (instanceOfThisSound.audioSource.isPlaying)
                        {
                            if (currentTime > instanceOfThisSound.timeStarted + oneShotTimeGap)
                            {
                                break;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }

                // A source is added when the pool is empty, or when it is below the limit and
                // something in it plays. For example, with MaxOccurences 3, two playing sources
                // get a third, while three playing sources make the oldest restart. A pool whose
                // sources have all stopped also reuses its oldest instead of growing.
                if (((sameSoundSources.Count < maxOccurrences) && IsAnOccurencePlaying(sameSoundSources)) || sameSoundSources.Count == 0)
                {
                    #region Create new audio source        
                    AudioSource newAudioSource;
                    if (sameSoundSources.Count == 0)
                    {
                        //firest one of this type
                        GameObject childObject = gameObject.CreateChild(zVariationTrigger);
                        newAudioSource = childObject.gameObject.AddComponent<AudioSource>();
                        soundManagersChildren.Add(childObject);
                    }
                    else
                    {
                        //there is one alreayd
                        GameObject childObject = soundManagersChildren.Find(x => x.name == zVariationTrigger);
                        // Extra AudioSources for a trigger are added to the existing child found
                        // by name.
                        newAudioSource = childObject.gameObject.AddComponent<AudioSource>();
                    }
                    newAudioSource.playOnAwake = false;
                    newAudioSource.volume = ConvertVolume(SingletonMonoBehaviour<PlayerOptions>.Instance.SfxVolume, audioDataObj.MaxVolume);
                    newAudioSource.mute = SingletonMonoBehaviour<PlayerOptions>.Instance.Mute;
                    newAudioSource.pitch = zNewPitch;
                    #endregion

                    GenericSoundData newSoundDataObject = new GenericSoundData(zAudioClip.SoundName, Time.time, newAudioSource, audioDataObj.Pauseable, audioDataObj.AudioName, audioDataObj.MaxVolume);
                    sameSoundSources.Add(newSoundDataObject);

                    newAudioSource.clip = zAudioClip.Clip;
                    newAudioSource.Play();
                }
                else
                {
                    // Sorting by start time puts the earliest at index 0. It also reorders the
                    // pool, which changes which playing instance the gap check above meets first.
                    sameSoundSources.Sort(CompareSoundsByTime);
                    GenericSoundData oldestSource = sameSoundSources[0];
                    // The new timestamp makes this source the newest, so repeated overflows rotate
                    // through the pool.
                    oldestSource.timeStarted = Time.time;
                    oldestSource.audioSource.clip = zAudioClip.Clip;
                    oldestSource.audioSource.pitch = zNewPitch;
                    oldestSource.audioSource.Play();
                }
            }
        }
    }


    /// <summary>
    /// Returns true as soon as one source plays, and false for an empty list.
    /// </summary>
    private bool IsAnOccurencePlaying( List<GenericSoundData> zGenereicSoundDataList)
    {
        foreach (GenericSoundData genericSoundData in zGenereicSoundDataList)
        {
            if (genericSoundData.audioSource.isPlaying)
            {
                return true;
            }
        }
        return false;
    }

    private static int CompareSoundsByTime(GenericSoundData x, GenericSoundData y)
    {
        // Sorts by start time, earliest first.
        return x.timeStarted.CompareTo(y.timeStarted);
    }

    private void FadeUpdate()
    {
        // Progress advances for every entry, even while its source is paused. The volume is only
        // written while the source plays, and Lerp clamps progress at 1, so a finished fade holds
        // its end volume.
        foreach (FadeData fadeData in fadeList)
        {
            fadeData.fadeProgress += Time.fixedDeltaTime * fadeSpeed;

            if (fadeData.genericSoundData.audioSource.isPlaying)
            {
                fadeData.genericSoundData.audioSource.volume = Mathf.Lerp(fadeData.fadeMin, fadeData.fadeMax, fadeData.fadeProgress);

                if (fadeData.genericSoundData.audioSource.volume == 0)
                {
                    fadeData.genericSoundData.audioSource.Stop();
                }
            }
        }

        // Stopped entries are dropped only when no in-game pause is recorded, so fades of paused
        // sources survive until they resume.
        if ( pausedAudioSourceDataList.Count <= 0 )
        {
            fadeList.RemoveAll(x => x.genericSoundData.audioSource.isPlaying == false);
        }
    }

    private void BackgroundSourceUpdate()
    {
        // The fade advances every frame. Because Lerp clamps, a finished fade keeps rewriting its
        // end volume.
        backgroundFadeProgress += Time.fixedDeltaTime * backgroundFadeSpeed;
        backgroundSource.volume = Mathf.Lerp(backgroundFadeMin, backgroundFadeMax, backgroundFadeProgress);
        backgroundSource.mute = SingletonMonoBehaviour<PlayerOptions>.Instance.Mute;

        // Volume 0 ends a fade-out, so the source is stopped and ChangeAudioArea starts the
        // pending clip.
        if (backgroundSource.volume == 0)
        {
            backgroundSource.Stop();
            ChangeAudioArea(newBackgroundClip);
        }

        AudioData backgroundAudioData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(newBackgroundClip);
        
        // For clips with a LoopStartTime, the first pass plays from the start. Once the clip has
        // played past 0.02 seconds, any return near zero jumps playback to the loop start. For
        // example, with a LoopStartTime of 12, the first play covers the opening 12 seconds, and
        // each later wrap resumes at 12.
        if( backgroundAudioData != null && backgroundAudioData.LoopStartTime > 0.0f )
        {
            const float zeroThreshold = 0.02f;
            if (backgroundSource.time <= zeroThreshold && isNewBackgroundClip == false)
            {
                backgroundSource.time = backgroundAudioData.LoopStartTime;
            }
            else if ( backgroundSource.time > zeroThreshold && isNewBackgroundClip == true )
            {
                isNewBackgroundClip = false;
            }
        }
    }

    private void FirewallLoopSourceUpdate()
    {
        GenericSoundData firewallLoop = loopSources.Find(x => x.name.Equals("firewallLoopAttack"));

        // Progress advances on every call, whether or not the firewall loop exists or plays. The
        // volume is only written while the loop plays, and reaching 0 stops it.
        firewallFadeProgress += Time.fixedDeltaTime * firewallFadeSpeed;

        if (firewallLoop != null)
        {
            AudioSource thisLoop = firewallLoop.audioSource;

            if (thisLoop.isPlaying)
            {
                thisLoop.volume = Mathf.Lerp(firewallFadeMin, firewallFadeMax, firewallFadeProgress);

                if (thisLoop.volume == 0)
                {
                    thisLoop.Stop();
                }
            }
        }
    }

    private bool HasAudioDataVariation(string zVariationType, string zVariationName)
    {
        // The type needs audio data in DataLibrary. Names are compared with an exact string match.
        AudioData audioDataObj = SingletonMonoBehaviour<DataLibrary>.Instance.GetAudioData().GetAudioData(zVariationType);

        foreach (var variation in audioDataObj.Variation)
        {
            if (variation.VariationName == zVariationName)
            {
                return true;
            }
        }
        return false;
    }

    private void PauseSource( GenericSoundData zSoundData, List<PausedAudioSourceData> zPauseList )
    {
        // Records the name, the source and the playback time at the moment of pausing so that
        // UnPauseSource can restore the position.
        zSoundData.audioSource.Pause();
        zPauseList.Add(new PausedAudioSourceData(zSoundData.name, zSoundData.audioSource, zSoundData.audioSource.time));
    }

    private void UnPauseSource( PausedAudioSourceData zPausedAudioSourceData )
    {
        // Restores the recorded time before playing, so the sound continues from where it was
        // paused.
        zPausedAudioSourceData.audioSource.time = zPausedAudioSourceData.timePausedAt;
        zPausedAudioSourceData.audioSource.Play();
    }

    private void BeginSample( string sampleName )
    {
    }

    private void EndSample()
    {
    }
}
