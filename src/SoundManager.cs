using UnityEngine;

/// <summary>
/// Plays the game's sound effects (there is no audio output here: the sounds played are counted);
/// silent while muted. The mute setting is kept in PlayerPrefs.
/// </summary>
public class SoundManager
{
    public int PlayedCount;

    public bool IsMuted
    {
        get { return PlayerPrefs.GetInt("Mute", 0) == 1; }
        set { PlayerPrefs.SetInt("Mute", value ? 1 : 0); }
    }

    public void playSound(Constant.Sounds sound)
    {
        if(IsMuted)
        {
            return;
        }
        PlayedCount++;
    }
}
