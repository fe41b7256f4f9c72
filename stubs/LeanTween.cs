// A small replacement for LeanTween: value tweens, advanced by the Unity stand-in's frame step.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject mTarget;
    internal Action<float> mOnUpdate;
    internal Action mOnComplete;
    internal float mFrom, mTo, mTime, mDelay, mElapsed;

    /// <summary>
    /// Eases the tween; a straight line without one.
    /// </summary>
    public AnimationCurve animationCurve;

    public LTDescr setOnComplete(Action pOnComplete)
    {
        mOnComplete = pOnComplete;
        return this;
    }

    public LTDescr setDelay(float pDelay)
    {
        mDelay = pDelay;
        return this;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> mTweens = new List<LTDescr>();

    public static LTDescr value(GameObject pTarget, Action<float> pOnUpdate, float pFrom, float pTo, float pTime)
    {
        var lTween = new LTDescr { mTarget = pTarget, mOnUpdate = pOnUpdate, mFrom = pFrom, mTo = pTo, mTime = pTime };
        mTweens.Add(lTween);
        return lTween;
    }

    /// <summary>
    /// One frame: after its delay each tween calls back with its value, ends on exactly its target,
    /// then completes. A tween whose object is destroyed stops.
    /// </summary>
    internal static void update()
    {
        foreach (var lTween in mTweens.ToArray())
        {
            if (lTween.mTarget.mDestroyed)
            {
                mTweens.Remove(lTween);
                continue;
            }
            lTween.mElapsed += Time.deltaTime;
            if (lTween.mElapsed < lTween.mDelay)
                continue;
            float lT = lTween.mTime > 0 ? Math.Min(1, (lTween.mElapsed - lTween.mDelay) / lTween.mTime) : 1;
            bool lDone = lT >= 1;
            float lEased = lTween.animationCurve == null ? lT : lTween.animationCurve.Evaluate(lT);
            float lValue = lDone ? lTween.mTo : lTween.mFrom + (lTween.mTo - lTween.mFrom) * lEased;
            if (lDone)
                mTweens.Remove(lTween);
            Player.Safe(() =>
            {
                lTween.mOnUpdate(lValue);
                if (lDone)
                    lTween.mOnComplete?.Invoke();
            });
        }
    }
}
