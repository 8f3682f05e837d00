// Small working replacement of 2D Toolkit's tk2dSpriteAnimationFrame: a frame's event text.
[System.Serializable]
public class tk2dSpriteAnimationFrame
{
    public string eventInfo = "";
}
