/*
 * Plays background music and sound effects through AudioController and keeps on/off flags for
 * each, which are read from the PlayerPrefs keys "Music" and "Sound" whenever the component is
 * enabled. The Instance property finds or creates a SoundManager, and Awake keeps its object alive
 * across scene loads. Starting background music stops the last music object first and mutes the
 * new one when music is off. Effects are not started at all when sound is off. The two flags and
 * the last music and effect objects are static, so every SoundManager instance shares them.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum SoundType : int
    {
        BACKGROUND = 0,
        EFFECT
    }
    private enum LoadSoundEnum : int
    {
        EXIST_SOUND = 0,
        LOAD_SUCCESS,
        LOAD_FAIL
    }

    private static SoundManager _instance;
    Dictionary<string, AudioClip> cacheSound;
    Transform cacheTransform;
    AudioSource audBgSource;
    AudioSource[] audSourceArray;
    /// <summary>
    /// Sets the length of audSourceArray when Awake allocates it.
    /// </summary>
    int maxSameTimeNum = 5;
    /// <summary>
    /// PauseSound and ClearAudioClip visit only the first AudioNum slots of audSourceArray.
    /// </summary>
    int AudioNum;

    public static SoundManager Instance
    {
        get
        {
            // Unity's bool conversion treats a destroyed object as false, so a destroyed instance
            // is looked up or created again.
            if (!_instance)
            {
                // first we try to find if it is already somewhere in the scene
                _instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;

                // if not, we create a new one
                if (!_instance)
                {
                    GameObject singleObject = new GameObject("SoundManager");

                    _instance = singleObject.AddComponent(typeof(SoundManager)) as SoundManager;
                }
            }

            return _instance;
        }
    }

    void Awake()
    {
        cacheTransform = this.transform;
        audSourceArray = new AudioSource[maxSameTimeNum];

        cacheSound = new Dictionary<string, AudioClip>();
        // Without this, the manager and its cache would be destroyed on the next scene load.
        DontDestroyOnLoad(transform.gameObject);
    }

    void OnEnable()
    {
        // A missing key reads as -1. If either key is missing, both are reset to 1. For example, a
        // stored Music=0 with no Sound key turns music back on.
        if (PlayerPrefs.GetInt("Music", -1) == -1 || PlayerPrefs.GetInt("Sound", -1) == -1)
        {
            PlayerPrefs.SetInt("Music", 1);
            // Going through the property also unmutes the current music object, if there is one.
            music = true;
            PlayerPrefs.SetInt("Sound", 1);
            sound = true;
        }
        else
        {
            // Any stored value other than 1 counts as off.
            if (PlayerPrefs.GetInt("Music", -1) == 1)
            {
                music = true;
            }
            else
            {
                music = false;
            }
            if (PlayerPrefs.GetInt("Sound", -1) == 1)
            {
                sound = true;
            }
            else
            {
                sound = false;
            }
        }
        Debug.Log("Music:" + PlayerPrefs.GetInt("Music", -1) + " ,Sound:" + PlayerPrefs.GetInt("Sound", -1));
        Debug.Log("music:" + music + " ,sound:" + sound);
    }

    public void PlayBackgroundMusic(string SoundName, bool bLoop, float fDelay)
    {
        PlaySound(SoundType.BACKGROUND, SoundName, bLoop, fDelay);
    }
    public void PlayBackgroundMusic(string SoundName, bool bLoop)
    {
        PlaySound(SoundType.BACKGROUND, SoundName, bLoop, 0);
    }
    public void PlayBackgroundMusic(string SoundName)
    {
        PlaySound(SoundType.BACKGROUND, SoundName, true, 0);
    }
    public void PlayEffectSound(string SoundName, bool bLoop, float fDelay, float pitch)
    {
        PlaySound(SoundType.EFFECT, SoundName, bLoop, fDelay, pitch);
    }
    public void PlayEffectSound(string SoundName, bool bLoop, float fDelay)
    {
        PlaySound(SoundType.EFFECT, SoundName, bLoop, fDelay);

    }
    public void PlayEffectSound(string SoundName, bool bLoop)
    {
        PlaySound(SoundType.EFFECT, SoundName, bLoop, 0);

    }
    public void PlayEffectSound(string SoundName, float pitch)
    {
        PlaySound(SoundType.EFFECT, SoundName, false, 0, pitch);
    }
    public void PlayEffectSound(string SoundName)
    {
        PlaySound(SoundType.EFFECT, SoundName, false, 0);
    }

    private static AudioObject tempMusic;
    private static AudioObject tempSound;
    /// <summary>
    /// Volume is always passed as 1. Pitch is applied only to effects, and background music ignores
    /// it. Exceptions are logged as warnings and not rethrown.
    /// </summary>
    public void PlaySound(SoundType sdType, string SoundName, bool bLoop, float fDelay, float pitch = 1)
    {

        Debug.Log("*** SoundManager : Play " + sdType + " : " + SoundName);
        if (sdType == SoundType.BACKGROUND)
        {
            if (tempMusic != null)
            {
                // The old music is stopped before the new play is attempted, so a failed play
                // leaves no music running.
                tempMusic.Stop();
            }
            try
            {

                tempMusic = AudioController.Play(SoundName, 1, fDelay);
                if (tempMusic == null)
                {
                    Debug.LogWarning("*** Play Music " + SoundName + " Error!!!");
                    return;
                }
                var temp = tempMusic.GetComponent<AudioSource>();
                temp.loop = bLoop;
                // Music is muted instead of skipped, so setting music to true later can unmute it
                // through the music setter.
                temp.mute = !music;

            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.ToString());
            }
        }
        if (sdType == SoundType.EFFECT)
        {
            // With sound off no effect object is created, so turning sound on later does not start
            // effects that were requested earlier.
            if (sound)
            {
                try
                {

                    // Each effect overwrites tempSound, so only the most recent effect object is
                    // kept.
                    tempSound = AudioController.Play(SoundName, 1, fDelay);
                    if (tempSound == null)
                    {
                        Debug.LogWarning("*** Play Sound " + SoundName + " Error!!!");

                        return;
                    }
                    var temp = tempSound.GetComponent<AudioSource>();
                    tempSound.GetComponent<AudioSource>().pitch = pitch;
                    temp.pitch = pitch;
                    temp.loop = bLoop;
                }
                catch (System.Exception ex)
                {
                    Debug.LogWarning(ex.ToString());
                }
            }
            else
            {
                return;
            }

        }
    }
    public void StopSound(string SoundName)
    {
        AudioController.Stop(SoundName);
    }

    public void PauseSound(string SoundName)
    {
        // Music and effects are played through AudioController, so they are paused through it.
        foreach (AudioObject audObject in AudioController.GetPlayingAudioObjects(SoundName))
        {
            audObject.Pause();
        }

        // Sources are matched by their GameObject name rather than by clip name, and only sources
        // that are playing are paused.
        if (audBgSource != null && audBgSource.clip != null)
        {
            if (audBgSource.isPlaying == true && audBgSource.name == SoundName)
            {
                audBgSource.Pause();
            }
        }

        for (int i = 0; i < AudioNum; i++)
        {
            if (audSourceArray[i] != null && audSourceArray[i].clip != null)
            {
                if (audSourceArray[i].isPlaying == true && audSourceArray[i].name == SoundName)
                {
                    audSourceArray[i].Pause();
                }
            }
        }

    }

    /// <summary>
    /// Clears audioSource. Call when changing scene
    /// </summary>
    public void ClearAudioClip()
    {
        // Clips removed here are loaded again by LoadAndCheckSound the next time they are
        // requested.
        cacheSound.Clear();
        for (int i = 0; i < AudioNum; i++)
        {
            if (audSourceArray[i] != null)
            {
                audSourceArray[i].clip = null;
            }

        }
    }

    /// <summary>
    /// Returns EXIST_SOUND on a cache hit and LOAD_SUCCESS after loading and caching a clip. It
    /// returns LOAD_FAIL when the loader gives null or a non-AudioClip, because the as cast yields
    /// null. Failed names are not cached, so they are loaded again on every call.
    /// </summary>
    private LoadSoundEnum LoadAndCheckSound(SoundType sdType, string SoundName, out AudioClip audClip)
    {
        // Lookup for AudioClip
        // Clear cacheSound after changed scene
        if (cacheSound.ContainsKey(SoundName))
        {
            audClip = cacheSound[SoundName];
            return LoadSoundEnum.EXIST_SOUND;
        }

        // Loads audio from Resources
        audClip = ResourceManager.Instance.LoadSound(SoundName.ToString()) as AudioClip;
        if (audClip == null)
        {
            Debug.LogError("Sound: " + SoundName + " IS NOT EXIST");
            return LoadSoundEnum.LOAD_FAIL;
        }
        // The key is already known to be absent here, so Add cannot throw for a duplicate.
        cacheSound.Add(SoundName, audClip);
        return LoadSoundEnum.LOAD_SUCCESS;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private static bool _music;
    private static bool _sound;

    /// <summary>
    /// The setter applies at once to the current music object, while the sound setter affects only
    /// effects started later.
    /// </summary>
    public bool music
    {
        set
        {
            _music = value;
            if (tempMusic != null)
            {
                tempMusic.GetComponent<AudioSource>().mute = !_music;
            }
        }
        get
        {
            return _music;
        }
    }
    public bool sound
    {
        set
        {
            _sound = value;
        }
        get
        {
            return _sound;
        }
    }
    /// <summary>
    /// Neither setter writes to PlayerPrefs, so OnEnable later restores the stored values.
    /// </summary>
    public void SetMusic(bool musicValue)
    {
        music = musicValue;
    }
    public void SetSound(bool soundValue)
    {
        sound = soundValue;
    }

}
