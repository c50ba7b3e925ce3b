// Stand-in for 2D Toolkit's animated sprite component: a clip plays for the length the host gives it
// (with none it ends at once); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dAnimatedSprite : MonoBehaviour, IAnimated
{
    /// <summary>Host: clip lengths in seconds by name.</summary>
    public Dictionary<string, float> ClipLengths = new Dictionary<string, float>();
    /// <summary>Host: the clip playing now, or last played.</summary>
    public string CurrentClip;
    float left;
    bool playing;

    public void Play(string clipName)
    {
        CurrentClip = clipName;
        playing = true;
        left = ClipLengths.TryGetValue(clipName, out float l) ? l : 0;
    }
    public void Play() => Play(CurrentClip ?? "");
    public void Stop() => playing = false;
    public bool isPlaying() => playing && left > 0;
    void IAnimated.Advance(float dt) { if (playing && (left -= dt) <= 0) playing = false; }
}
