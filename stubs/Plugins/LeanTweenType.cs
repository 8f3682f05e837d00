// Small working replacement of LeanTween's LeanTweenType: the ease names (tweens run linear).
public enum LeanTweenType
{
    easeOutBack
}
