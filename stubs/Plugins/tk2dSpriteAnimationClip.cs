// Small working replacement of 2D Toolkit's tk2dSpriteAnimationClip: named frames played at fps.
[System.Serializable]
public class tk2dSpriteAnimationClip
{
    public string name;
    public float fps = 30;
    public tk2dSpriteAnimationFrame[] frames;

    public tk2dSpriteAnimationFrame GetFrame(int inFrame)
    {
        return frames[inFrame];
    }
}
