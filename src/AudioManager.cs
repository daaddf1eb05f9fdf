/*
 * Plays named clips on four AudioSource components of one object: background music on the first,
 * general effects on the second, cage-hit sounds on the third and cage-break sounds on the fourth.
 * Awake publishes the instance and builds a name-to-clip map from audioArray. OnEnable binds the
 * sources by component order and loads the on/off settings, and Update applies those settings to
 * the music and effect sources each frame. Effect playback also checks UserData's sound flag, and
 * every play call ignores names missing from the map.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    private static AudioManager instance;
    public AudioClip[] audioArray;
    public Dictionary<string, AudioClip> _soundDictionary;
    AudioSource[] audioSources;
    AudioSource bgAudioSource;
    AudioSource audioSourceEffect;
    [Header("打到铁笼的声音")]
    AudioSource audioSourceBox3;
    [Header("打碎铁笼的声音")]
    AudioSource audioSourceSui;
    private string bgName = string.Empty;
    [Header("三组背景音乐随机播放")]
    public int BgSoundID = 1;
    private bool playBg2;
    private AudioSource bg1;

    private float playTime;
    /// <summary>
    /// While true, Update lowers the music volume by 0.017 each frame; from 1.0 that reaches zero
    /// after about 59 frames.
    /// </summary>
    public bool reduce;

    [Header("音乐的开关0---开;1---关")]
    public int Music;
    [Header("音效的开关0---开;1---关")]
    public int Sound;
    public static AudioManager Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
        LoadAudio();
    }

    void OnEnable()
    {
        // The object needs at least four AudioSource components. Their order on the object decides
        // which one plays music, effects, cage hits and cage breaks, and fewer than four throws an
        // index error here.
        audioSources = gameObject.GetComponents<AudioSource>();
        bgAudioSource = audioSources[0];
        bgAudioSource.playOnAwake = false;
        bgAudioSource.loop = false;
        this.audioSourceEffect = audioSources[1];
        this.audioSourceEffect.playOnAwake = false;
        this.audioSourceEffect.loop = false;

        audioSourceBox3 = audioSources[2];
        audioSourceBox3.playOnAwake = false;
        audioSourceBox3.loop = false;

        audioSourceSui = audioSources[3];
        audioSourceSui.playOnAwake = false;
        audioSourceSui.loop = false;

        // Both settings default to 0 (on) when nothing is stored.
        Music = GameData.Instance.GetInt("Music", 0);
        Sound = GameData.Instance.GetInt("Sound", 0);
    }
    void Start()
    {
    }

    void Update()
    {

        // Only the music and general-effect sources are toggled; the cage sources at indices 2 and
        // 3 play regardless of the Sound setting.
        if (Music == 1)
        {
            audioSources[0].enabled = false;
        }
        else
        {
            audioSources[0].enabled = true;
        }

        if (Sound == 1)
        {
            audioSources[1].enabled = false;
        }
        else
        {
            audioSources[1].enabled = true;
        }

        if (reduce)
        {
            // Index 0 is the same source as bgAudioSource, so this fades the background music.
            if (bgAudioSource != null && audioSources[0].volume > 0)
            {

                audioSources[0].volume -= 0.017f;
            }
        }
    }
    public delegate void AudioCallBack();
    void LoadAudio()
    {
        _soundDictionary = new Dictionary<string, AudioClip>();
        foreach (var item in audioArray)
        {
            // Dictionary.Add throws if two clips in audioArray share a name.
            _soundDictionary.Add(item.name, item);
        }
    }


    public void PlayBGAudio(string audioName)
    {
        if (this._soundDictionary.ContainsKey(audioName))
        {
            Debug.LogError("名字..." + bgName);
            bgName = audioName;
            this.bgAudioSource.clip = this._soundDictionary[audioName];
            this.bgAudioSource.Play();
        }
    }

    public void SoptBGAudio()
    {
        bgAudioSource.Stop();
    }
    public void BGAudioPause()
    {
        bgAudioSource.Pause();
    }
    public void BGAudioUnPause()
    {
        bgAudioSource.UnPause();
    }
    public void PlayAudioEffect(string audioEffectName)
    {
        if (UserData._instance.soundBool == false)
        {
            if (this._soundDictionary.ContainsKey(audioEffectName))
            {
                // All general effects share one source, so a new effect cuts off one still
                // playing.
                this.audioSourceEffect.clip = this._soundDictionary[audioEffectName];
                this.audioSourceEffect.Play();
            }
        }
    }
    public void PlayAudioMaxScore(string audioMaxScoreName)
    {
        if (this._soundDictionary.ContainsKey(audioMaxScoreName))
        {
            if (UserData._instance.soundBool == false)
            {
                this.audioSourceEffect.clip = this._soundDictionary[audioMaxScoreName];
                this.audioSourceEffect.Play();
            }
        }
    }

    /// <summary>
    /// Only the keys "Music" and "Sound" change anything, and the value is not written back to
    /// GameData here.
    /// </summary>
    public void Voluation(string name, int num)
    {
        if (name == "Music")
        {
            Music = num;
        }
        if (name == "Sound")
        {
            Sound = num;
        }
    }

    public void PlayAudioSourceBox3(string audioEffectName)
    {
        if (this._soundDictionary.ContainsKey(audioEffectName))
        {
            if (UserData._instance.soundBool == false)
            {
                this.audioSourceBox3.clip = this._soundDictionary[audioEffectName];
                this.audioSourceBox3.Play();
            }
        }
    }

    public void PlayAudioSourceSui(string audioEffectName)
    {
        if (UserData._instance.soundBool == false)
        {
            if (this._soundDictionary.ContainsKey(audioEffectName))
            {
                this.audioSourceSui.clip = this._soundDictionary[audioEffectName];
                this.audioSourceSui.Play();
            }
        }
    }
}
