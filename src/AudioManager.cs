/*
 * Plays pooled one-shot UI sounds and controls background music. PlayAudio takes an AudioSource
 * from the SpawnPool on this object and picks a clip by AudioType. Unless the sound loops, it
 * returns the source to the pool once playback stops. The effect mute methods later find those
 * pooled sources by the prefab's name. Background music has two independent switches: it is paused
 * by deactivating the BGM object and muted by changing its volume. Instance is set in Awake, so
 * other scripts can use it only after that.
 */
using PathologicalGames;
using System.Collections;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource prefab;

    public AudioSource BGM;

    private SpawnPool pool;
    public static AudioManager Instance { get; set;}

    public AudioClip showUI;
    public AudioClip hideUI;
    public AudioClip successful;

    private void Awake()
    {
        Instance = this;
        pool = GetComponent<SpawnPool>();
    }
    public AudioSource PlayAudio(AudioType audioType, bool isLoop = false)
    {
        var audioSource = pool.Spawn(prefab, transform.position, transform.rotation);
        // Each spawned copy is renamed to the prefab name because CloseMusicEffect and
        // OpenMusicEffect find sound sources by that exact name.
        audioSource.name = prefab.name;
        audioSource.gameObject.SetActive(true);

        // An AudioType with no case below leaves the clip null, so the source plays nothing.
        AudioClip clip = null;
        switch (audioType)
        {
            case AudioType.OpenUI:
                clip = showUI;
                break;

            case AudioType.HideUI:
                clip = hideUI;
                break;

            case AudioType.Successful:
                clip = successful;
                break;

        }

        audioSource.clip = clip;
        audioSource.loop = isLoop;
        audioSource.Play();
        // Looping sources are never despawned here. The caller keeps the returned source and has
        // to stop or despawn it.
        if (!isLoop)
        {
            StartCoroutine(WaitForAudioFinish(audioSource));
        }

        return audioSource;
    }
    /// <summary>
    /// Starts false, so PlayBG does nothing until StopBG has run at least once.
    /// </summary>
    bool isStopBG;
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayBG()
    {
        if (isStopBG)
        {
            BGM.gameObject.SetActive(true);
            isStopBG = false;
        }
    }
    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void StopBG()
    {
        if (!isStopBG)
        {
            BGM.gameObject.SetActive(false);
            isStopBG = true;
        }
        
    }

    public void CloseBGM()
    {
        BGM.volume = 0;
    }
    public void OpenBGM()
    {
        BGM.volume = 0.5f;
    }

    /// <summary>
    /// 关闭音效
    /// </summary>
    public void CloseMusicEffect()
    {
        // Passing true also includes inactive children. Only sources that exist at the moment of
        // the call are changed.
        Transform[] trList = transform.GetComponentsInChildren<Transform>(true);
        
        foreach (var tr in trList)
        {
            if (tr.name.Equals(prefab.name))
            {
                if (tr.GetComponent<AudioSource>())
                {
                    tr.GetComponent<AudioSource>().volume = 0;
                }
            }
        }
    }
    /// <summary>
    /// 开启音效
    /// </summary>
    public void OpenMusicEffect()
    {
        Transform[] trList = transform.GetComponentsInChildren<Transform>(true);
        
        foreach (var tr in trList)
        {
            if (tr.name.Equals(prefab.name))
            {
                if (tr.GetComponent<AudioSource>())
                {
                    tr.GetComponent<AudioSource>().volume = 1;
                }
            }
        }
    }
    IEnumerator WaitForAudioFinish(AudioSource current)
    {
        yield return new WaitUntil(() => !current.isPlaying);
        pool.Despawn(current.transform);
    }
}
