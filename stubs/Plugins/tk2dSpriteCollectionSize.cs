// Small working replacement of 2D Toolkit's tk2dSpriteCollectionSize: how many pixels make one unit.
public class tk2dSpriteCollectionSize
{
    public float pixelsPerMeter;

    public static tk2dSpriteCollectionSize PixelsPerMeter(float pixelsPerMeter)
    {
        tk2dSpriteCollectionSize size = new tk2dSpriteCollectionSize();
        size.pixelsPerMeter = pixelsPerMeter;
        return size;
    }
}
