/*
 * Pulses a sprite's brightness by moving its RGB channels together between `limit` and 1, keeping
 * its alpha.
 */
using UnityEngine;

public class LogoGlare : MonoBehaviour
{
    tk2dSprite spr;
    public float speed = 1;
    private float clrVal = 1;
    [Range(0, 1)]
    public float limit = 0.5f;
    private float offset = -1f;
    private Color clr;
    void Start()
    {
        spr = GetComponent<tk2dSprite>();
        clr = spr.color;
    }

    void Update()
    {
        // The value can pass a bound by one frame's step before these checks clamp it and reverse
        // direction.
        if (clrVal > 1)
        {
            clrVal = 1;
            offset = -1;
        }
        else if (clrVal < limit)
        {
            clrVal = limit;
            offset = 1;
        }
        // With speed 1, dimming from 1 down to a limit of 0.5 takes about half a second each way.
        clrVal += Time.deltaTime * speed * offset;
        clr.r = clrVal;        
        clr.g = clrVal;
        clr.b = clrVal;
        spr.color = clr;
    }
}
