/*
 * Exposes the scene's root and background image statically once Start has run. AddChildUI
 * reparents a UI element under the root, keeping its world position, then zeroes its anchored
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WDYDScene : MonoBehaviour
{
    public static WDYDScene mInstance;

    public Image    mBGImg;
    public static Image bgImg;

    RectTransform mTransform;

    void Start()
    {
        bgImg = mBGImg;
        mInstance = this;
        mTransform = (RectTransform)transform;
    }

    public static void AddChildUI(RectTransform pTransform)
    {
        pTransform.SetParent(mInstance.mTransform, true);
        pTransform.anchoredPosition = Vector2.zero;
    }
}
