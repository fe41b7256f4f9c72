/*
 * Fades an Image in and out: Start makes it transparent, and OnTween lerps its alpha from 0 to 1
 * while keeping white RGB.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectFade : Effect
{
    public Image mImage;

    protected override void Start()
    {
        base.Start();
        mImage.color = Color.clear;
    }

    public override void OnTween(float pValue)
    {
        mImage.color = Color.Lerp(new Color(1, 1, 1, 0), Color.white, pValue);
    }
}
