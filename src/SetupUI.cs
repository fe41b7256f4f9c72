/*
 * Moves this UI into WDYDScene: the size is cached in Awake and restored after reparenting, then
 * the element gets unit scale and a fixed offset.
 */
using UnityEngine;

public class SetupUI : MonoBehaviour
{
    Vector2 mSizeDelta;

    void Awake()
    {
        mSizeDelta = ((RectTransform)transform).sizeDelta;
    }

    void Start()
    {
        WDYDScene.AddChildUI((RectTransform)transform);
        ((RectTransform)transform).sizeDelta = mSizeDelta;
        transform.localScale = Vector3.one;

        ((RectTransform)transform).anchoredPosition = new Vector2(0, -12);
    }
}
