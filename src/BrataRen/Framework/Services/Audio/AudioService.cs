/*
 * Plays music and sound effects from clips that Start loads, using one persistent GameObject that
 * carries every AudioSource this service creates. Start reads the saved mute flags through the
 * persistence dependency, creates the music source and a first effect source, then loads clips,
 * groups and per-key delay offsets from the shared Context. Music uses one looping source, looping
 * effects get one source per clip key, and one-shot effects reuse or grow a pool chosen by pitch.
 * Mute changes are written back through persistence. Most fields the play and mute methods use are
 * set only in Start, so those calls need Start to have run past its dependency check.
 */
using System.Collections.Generic;
using UnityEngine;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Logger;
using BrataRen.Framework.Context;
using BrataRen.Framework.Services.Analytics;

namespace BrataRen.Framework.Services.Audio
{
    public class AudioService : AbstractService, IAudioService
    {
        /// <summary>
        /// Maps a clip key to its AudioClip. Only keys whose resource path loaded are added, so a
        /// failed load later shows up as an unknown key.
        /// </summary>
        private Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Maps a group key to a list of clip keys. The group play methods index this list and then
        /// play through PlayEffect.
        /// </summary>
        private Dictionary<string, List<string>> audioGroups;
        private AudioSource musicAudioSource;
        /// <summary>
        /// Holds one looping source per clip key. The source is created on the first
        /// PlayLoopingEffect for that key and reused afterwards.
        /// </summary>
        private Dictionary<string, AudioSource> loopingEffectAudioSources;
        /// <summary>
        /// Pool for one-shot effects. It starts with one source and grows whenever
        /// getEffectAudioSource finds no source that fits.
        /// </summary>
        private List<AudioSource> effectAudioSources;

        private bool isMusicMuted;
        private bool isEffectsMuted;
        /// <summary>
        /// Records the last Time.time at which each clip key or group key played. Clip keys and
        /// group keys share this dictionary, so a group and a clip with the same key throttle each
        /// other.
        /// </summary>
        private Dictionary<string, float> effectTime;
        /// <summary>
        /// Sets the minimum seconds between plays of a key. For a missing key the play methods use
        /// -1, which never throttles because elapsed time cannot be at or below -1.
        /// </summary>
        private Dictionary<string, float> delayOffsets;

        /// <summary>
        /// This field is filled through the ServiceDependency attribute, not the constructor. Start
        /// and both mute methods check it for null before using it.
        /// </summary>
        [ServiceDependency(typeof(IPersistencyService))]
        private readonly IPersistencyService persistenceService;
        [ServiceDependency(typeof(IAnalyticsService))]
        private readonly IAnalyticsService analyticsService;

        /// <summary>
        /// This object owns every AudioSource the service adds.
        /// </summary>
        private GameObject audioPlayerGO;

        public AudioService() : base(null) { }

        /// <summary>
        /// Start and every play method log through this logger, so Awake must run before them.
        /// </summary>
        public void Awake()
        {
            logger = GGLogger.GetLogWriter(typeof(AudioService), false);
        }

        public void Start()
        {
             // Returning here leaves the sources, the pools, audioGroups, delayOffsets and
             // effectTime unset.
             if (persistenceService == null)
             {
                logger.Critical("Service dependency did not work");
                return;
             }

            // If nothing was saved yet, both flags default to unmuted.
            isMusicMuted = persistenceService.GetBool("music_muted", false);
            isEffectsMuted = persistenceService.GetBool("effects_muted", false);

            audioPlayerGO = new GameObject("Audio Player");
            // Keeps the sources alive across scene loads.
            GameObject.DontDestroyOnLoad(audioPlayerGO);

            musicAudioSource = audioPlayerGO.AddComponent<AudioSource>();

            loopingEffectAudioSources = new Dictionary<string, AudioSource>();
            effectAudioSources = new List<AudioSource> {
                audioPlayerGO.AddComponent<AudioSource>()
            };

            // Fills audioClips, audioGroups and delayOffsets. Each of them falls back to an empty
            // collection when the Context lacks data.
            getAudioDataFromContext();

            // Starts empty on each Start, so no throttle carries over from an earlier run.
            effectTime = new Dictionary<string, float>();

        }

        public void Destroy()
        {
        }

        #region IAudioService Members

        /// <summary>
        /// Swaps the clip on the single music source, so a new call replaces whatever music was
        /// playing. A muted player still starts the track silently and returns true, unlike
        /// PlayEffect, which refuses while effects are muted.
        /// </summary>
        public bool PlayMusic(string i_clipKey, float i_volume=1.0f, float i_pitch=1.0f)
        {
            if(!audioClips.ContainsKey(i_clipKey))
            {
                logger.Warning("Audio Clips does not contain a clip with the key : " + i_clipKey);
                return false;
            }

            AudioClip musicClip = audioClips[i_clipKey];
            musicAudioSource.clip = musicClip;
            musicAudioSource.volume = i_volume;
            musicAudioSource.pitch = i_pitch;
            musicAudioSource.loop = true;
            musicAudioSource.mute = isMusicMuted;
            musicAudioSource.Play();

            return true;
        }

        public bool StopMusic()
        {
            musicAudioSource.Stop();
            return true;
        }

        public bool PauseMusic()
        {
            musicAudioSource.Pause();
            return true;
        }

        public bool UnPauseMusic()
        {
            musicAudioSource.UnPause();
            return true;
        }

        /// <summary>
        /// Saves the flag with flush true and applies it to the current music source. Later
        /// PlayMusic calls read isMusicMuted.
        /// </summary>
        public bool MuteMusic(bool i_isMuted)
        {
            if (persistenceService == null)
            {
                logger.Critical("Service dependency did not work");
                return false;
            }

            isMusicMuted = i_isMuted;
            persistenceService.SetBool("music_muted", i_isMuted, true);
            musicAudioSource.mute = i_isMuted;
            return true;
        }

        public bool IsMusicMuted()
        {
            return isMusicMuted;
        }

        public bool IsMusicPlaying()
        {
            return musicAudioSource.isPlaying;
        }

        /// <summary>
        /// Calling again for a key that is already playing restarts it with the new volume and
        /// pitch. While effects are muted the sound still starts, silenced, so MuteEffects(false)
        /// makes it audible later.
        /// </summary>
        public bool PlayLoopingEffect(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            if (!audioClips.ContainsKey(i_clipKey))
            {
                logger.Warning("Audio Clips does not contain a clip with the key : " + i_clipKey);
                return false;
            }

            AudioClip loopingEffectClip = audioClips[i_clipKey];

            AudioSource loopingEffectAudioSource;

            if (!loopingEffectAudioSources.ContainsKey(i_clipKey))
            {
                loopingEffectAudioSource = audioPlayerGO.AddComponent<AudioSource>();
                loopingEffectAudioSources.Add(i_clipKey, loopingEffectAudioSource);
            }
            else
            {
                loopingEffectAudioSource = loopingEffectAudioSources[i_clipKey];
            }

            loopingEffectAudioSource.clip = loopingEffectClip;
            loopingEffectAudioSource.volume = i_volume;
            loopingEffectAudioSource.pitch = i_pitch;
            loopingEffectAudioSource.loop = true;
            loopingEffectAudioSource.mute = isEffectsMuted;
            loopingEffectAudioSource.Play();

            return true;
        }

        /// <summary>
        /// Stops the sound but keeps the source for reuse. Returns false only for a key that never
        /// started looping.
        /// </summary>
        public bool StopLoopingEffect(string i_clipKey)
        {
            if (loopingEffectAudioSources.ContainsKey(i_clipKey))
            {
                loopingEffectAudioSources[i_clipKey].Stop();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The checks run in this order: mute flag, known key, then throttle. The time is recorded
        /// only when the clip actually plays. Example: offset 0.5 and last play at 10.0; a call at
        /// 10.3 gives 0.3 &lt;= 0.5, which is refused, while a call at 10.6 gives 0.6, which plays.
        /// </summary>
        public bool PlayEffect(string i_clipKey, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            if (isEffectsMuted)
            {
                logger.Info("Effects are muted but you are still trying to play one with the key : " + i_clipKey);
                return false;
            }

            if (!audioClips.ContainsKey(i_clipKey))
            {
                logger.Warning("Audio Clips does not contain a clip with the key : " + i_clipKey);
                return false;
            }

            float delayOffset = delayOffsets.ContainsKey(i_clipKey) ? delayOffsets[i_clipKey] : -1;

            if (effectTime.ContainsKey(i_clipKey) && Time.time - effectTime[i_clipKey] <= delayOffset)
            {
                return false;
            }

            AudioClip effectClip = audioClips[i_clipKey];
            // AudioSource pitch applies to the whole source. For that reason a busy source is
            // reused only when it already has the requested pitch, so sounds already playing keep
            // their pitch.
            AudioSource effectAudioSource = getEffectAudioSource(i_pitch);
            effectAudioSource.pitch = i_pitch;
            effectAudioSource.PlayOneShot(effectClip, i_volume);

            if (!effectTime.ContainsKey(i_clipKey))
            {
                effectTime.Add(i_clipKey, Time.time);
            }
            else
            {
                effectTime[i_clipKey] = Time.time;
            }

            return true;
        }

        /// <summary>
        /// This method first throttles on the group key, then PlayEffect applies its own mute and
        /// clip-key throttle. PlayEffect's result is ignored, so this returns true and records the
        /// group time even when the chosen clip was refused.
        /// </summary>
        public bool PlayRandomEffectFromGroup(string i_groupKey, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            if (isEffectsMuted)
            {
                logger.Info("Effects are muted but you are still trying to play one with from the group : " + i_groupKey);
                return false;
            }

            if (!audioGroups.ContainsKey(i_groupKey))
            {
                logger.Warning("Audio Groups does not contain a group with the key : " + i_groupKey);
                return false;
            }

            float delayOffset = delayOffsets.ContainsKey(i_groupKey) ? delayOffsets[i_groupKey] : -1;

            if (effectTime.ContainsKey(i_groupKey) && Time.time - effectTime[i_groupKey] <= delayOffset)
            {
                return false;
            }

            List<string> clips = audioGroups[i_groupKey];
            // The integer Random.Range excludes its upper bound, so the index falls between 0 and
            // Count-1. An empty group list gives index 0, and clips[0] throws.
            int clipIndex = Random.Range(0, clips.Count);
            PlayEffect(clips[clipIndex], i_volume, i_pitch);

            if (!effectTime.ContainsKey(i_groupKey))
            {
                effectTime.Add(i_groupKey, Time.time);
            }
            else
            {
                effectTime[i_groupKey] = Time.time;
            }

            return true;
        }

        /// <summary>
        /// Works like PlayRandomEffectFromGroup with an index chosen by the caller. An index
        /// outside the list makes the List indexer throw before any time is recorded.
        /// </summary>
        public bool PlayEffectFromGroup(string i_groupKey, int i_clipIndex, float i_volume = 1.0f, float i_pitch = 1.0f)
        {
            if (isEffectsMuted)
            {
                logger.Info("Effects are muted but you are still trying to play one with from the group : " + i_groupKey);
                return false;
            }

            if (!audioGroups.ContainsKey(i_groupKey))
            {
                logger.Warning("Audio Groups does not contain a group with the key : " + i_groupKey);
                return false;
            }

            float delayOffset = delayOffsets.ContainsKey(i_groupKey) ? delayOffsets[i_groupKey] : -1;

            if (effectTime.ContainsKey(i_groupKey) && Time.time - effectTime[i_groupKey] <= delayOffset)
            {
                return false;
            }

            List<string> clips = audioGroups[i_groupKey];
            PlayEffect(clips[i_clipIndex], i_volume, i_pitch);

            if (!effectTime.ContainsKey(i_groupKey))
            {
                effectTime.Add(i_groupKey, Time.time);
            }
            else
            {
                effectTime[i_groupKey] = Time.time;
            }

            return true;
        }

        /// <summary>
        /// Saves the flag and applies it to every pooled and looping source, so sounds that are
        /// already playing change at once.
        /// </summary>
        public bool MuteEffects(bool i_isMuted)
        {
            if (persistenceService == null)
            {
                logger.Critical("Service dependency did not work");
                return false;
            }

            isEffectsMuted = i_isMuted;
            persistenceService.SetBool("effects_muted", i_isMuted, true);

            for (int i = 0; i < effectAudioSources.Count; ++i)
            {
                effectAudioSources[i].mute = i_isMuted;
            }

            foreach (string key in loopingEffectAudioSources.Keys)
            {
                loopingEffectAudioSources[key].mute = i_isMuted;
            }

            return true;
        }

        public bool IsEffectsMuted()
        {
            return isEffectsMuted;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A missing Context entry only logs a warning. A null result from GetData then falls back
        /// to an empty collection below. An entry of the wrong type makes the explicit cast throw.
        /// </summary>
        private void getAudioDataFromContext()
        {
            Context.Context context = Context.Context.GetInstance();

            if (!context.ContainsData("AudioService", "audio_data_list"))
            {
                logger.Warning("Context has not been initialised with audio data list");
            }

            if (!context.ContainsData("AudioService", "audio_group_list"))
            {
                logger.Warning("Context has not been initialised with audio group list");
            }

            if (!context.ContainsData("AudioService", "audio_delay_offset_dictionary"))
            {
                logger.Warning("Context has not been initialised with delay offset dictionary");
            }

            Dictionary<string, string> loadedAudioClips = (Dictionary<string, string>)context.GetData("AudioService", "audio_data_list");

            if (loadedAudioClips != null)
            {
                foreach (KeyValuePair<string, string> clip in loadedAudioClips)
                {
                    // A path that fails to load is skipped, so playing its key later only logs the
                    // unknown-key warning.
                    AudioClip result = Resources.Load<AudioClip>(clip.Value);
                    if (result != null)
                    {
                        audioClips.Add(clip.Key, Resources.Load<AudioClip>(clip.Value));
                    }
                }
            }

            Dictionary<string, List<string>> loadedAudioGroups = (Dictionary<string, List<string>>) context.GetData("AudioService", "audio_group_list");

            if (loadedAudioGroups != null)
            {
                audioGroups = loadedAudioGroups;
            }
            else
            {
                audioGroups = new Dictionary<string, List<string>>();
            }

            delayOffsets = (Dictionary<string, float>) context.GetData("AudioService", "audio_delay_offset_dictionary");

            if (delayOffsets == null)
            {
                delayOffsets = new Dictionary<string, float>();
            }
        }

        /// <summary>
        /// Returns the first source that is idle or already at the requested pitch, otherwise a new
        /// one. Example: with A playing at pitch 1.0 and B idle, a request for 1.2 skips A and
        /// takes B, while a request for 1.0 takes A and layers the new shot on it.
        /// </summary>
        private AudioSource getEffectAudioSource(float i_pitch)
        {
            AudioSource effectAudioSource = null;

            for (int i = 0; i < effectAudioSources.Count; ++i)
            {
                // The pitch comparison uses exact float equality, so 1.0f and 1.0001f count as
                // different pitches.
                if (effectAudioSources[i].isPlaying && !effectAudioSources[i].pitch.Equals(i_pitch))
                {
                    continue;
                }
                else
                {
                    effectAudioSource = effectAudioSources[i];
                    break;
                }
            }

            if (effectAudioSource == null)
            {
                effectAudioSource = createEffectAudioSource();
            }

            return effectAudioSource;
        }

        private AudioSource createEffectAudioSource()
        {
            AudioSource newAudioSource = audioPlayerGO.AddComponent<AudioSource>();
            effectAudioSources.Add(newAudioSource);

            return newAudioSource;
        }

        #endregion
    }
}
