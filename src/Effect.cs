/*
 * Base tween effect: Entrance drives OnTween from 0 to 1 over mRuntime, and Exit drives it from 1
 * to 0. Both are shaped by mCurve, start after pDelay and call pOnComplete at the end. Subclasses
 * override OnTween to apply the value.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    public AnimationCurve mCurve;
    public float           mRuntime;

    protected virtual void Start()
    {
        
    }

    public virtual void OnTween(float pValue)
    {
        
    }


    public virtual void Entrance(System.Action pOnComplete = null, float pDelay = 0)
    {
        LeanTween.value(gameObject, OnTween, 0f, 1f, mRuntime)
                 .setOnComplete(pOnComplete)
                 .setDelay(pDelay)
                 .animationCurve = mCurve;
    }

    public virtual void Exit(System.Action pOnComplete = null, float pDelay = 0)
    {
        LeanTween.value(gameObject, OnTween, 1f, 0, mRuntime)
                 .setOnComplete(pOnComplete)
                 .setDelay(pDelay)
                 .animationCurve = mCurve;
    }
}
