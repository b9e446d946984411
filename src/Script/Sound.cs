/*
 * Plays clips loaded by name from Resources/Sound through two AudioSources added in Awake: a
 * looping one for music and one for effects. Each play is skipped when the matching GameData
 * setting is off.
 */
using UnityEngine;

/// <summary>
/// 声音管理：按名字播放音效和背景音乐，设置里关闭时不出声
/// </summary>
public class Sound : MonoBehaviour
{
    public static Sound Instance;
    AudioSource music;      //背景音乐
    AudioSource audioSource; //音效

    void Awake()
    {
        Instance = this;
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    void Start()
    {
        if (GameData.Instance.IsMusicOn)
        {
            PlayMusicByName("open");
        }
    }

    /// <summary>
    /// 播放音效 Resources/Sound/name
    /// </summary>
    public void PlayAudioByName(string name)
    {
        if (!GameData.Instance.IsSoundOn)
        {
            return;
        }
        // PlayOneShot lets effects overlap one another without touching the music, which plays on
        // its own source.
        audioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayMusicByName(string name)
    {
        if (!GameData.Instance.IsMusicOn)
        {
            return;
        }
        music.clip = Resources.Load<AudioClip>("Sound/" + name);
        music.Play();
    }

    public void StopMusic()
    {
        music.Stop();
    }
}
