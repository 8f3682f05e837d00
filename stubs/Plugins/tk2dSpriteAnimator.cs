// Small working replacement of 2D Toolkit's tk2dSpriteAnimator: plays a clip frame by frame at its fps and reports frame events.
using System;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library;
    public int DefaultClipId;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

    tk2dSpriteAnimationClip clip;
    float clipTime;
    int nextFrame;

    public void Play(string name)
    {
        clip = Library == null ? null : Library.GetClipByName(name);
        clipTime = 0;
        nextFrame = 0;
    }

    public void PlayFrom(float clipStartTime)
    {
        clip = Library.clips[DefaultClipId];
        clipTime = clipStartTime;
        nextFrame = (int)(clipStartTime * clip.fps);
    }

    // Reports every frame reached since the last Update, then lets the clip time run on.
    void Update()
    {
        if (clip == null)
        {
            return;
        }
        while (nextFrame < clip.frames.Length && nextFrame <= clipTime * clip.fps)
        {
            int frame = nextFrame++;
            if (!string.IsNullOrEmpty(clip.frames[frame].eventInfo) && AnimationEventTriggered != null)
            {
                AnimationEventTriggered(this, clip, frame);
            }
        }
        clipTime += Time.deltaTime;
    }
}
