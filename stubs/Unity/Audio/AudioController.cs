// Stand-in for the audio toolkit's AudioController and AudioObject (no sound): Play makes an AudioObject with an AudioSource that plays nothing; a non-looping one is gone the next frame.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    static readonly List<AudioObject> playing = new List<AudioObject>();

    public static AudioObject Play(string audioID, float volume, float delay)
    {
        GameObject go = new GameObject(audioID);
        go.AddComponent<AudioSource>();
        AudioObject obj = go.AddComponent<AudioObject>();
        playing.RemoveAll(o => o == null);
        playing.Add(obj);
        return obj;
    }

    public static bool Stop(string audioID)
    {
        bool found = false;
        foreach (AudioObject obj in playing.ToArray())
            if (obj != null && obj.name == audioID) { obj.Stop(); found = true; }
        return found;
    }

    public static List<AudioObject> GetPlayingAudioObjects(string audioID)
    {
        playing.RemoveAll(o => o == null);
        return playing.FindAll(o => o.name == audioID);
    }
}

public class AudioObject : MonoBehaviour
{
    public void Stop() { Destroy(gameObject); }

    public void Pause() { GetComponent<AudioSource>().Pause(); }

    void Update()
    {
        if (!GetComponent<AudioSource>().loop) Stop();
    }
}
