/*
 * A modal colour picker reached through static Show, which opens the dialog with the old and new
 * swatches set to the current colour. Dragging on the wheel samples the wheel texture under the
 * pointer into the new swatch. OnDone hides the dialog and passes that colour to the callback,
 * while Cancel only hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PalleteDialog : MonoBehaviour
{
    private static PalleteDialog mInstance;

    private Texture2D mColorWheel;
    public  Button mWheelButton;
    public  Image mOld;
    public  Image mNew;

	private System.Action<Color> mResult;

    private RectTransform mWheelTransform;

    private Color mCurrent;

    /// <summary>
    /// Show depends on this constructor having stored the instance.
    /// </summary>
    public PalleteDialog() { mInstance = this; }
    public static void Show(Color pCurrent, System.Action<Color> pResult)
    {
        mInstance.OnShow(pCurrent, pResult);
    }

    private void OnShow(Color pCurrent, System.Action<Color> pResult)
    {
        gameObject.SetActive(true);

        mCurrent = pCurrent;
        mResult = pResult;

        mOld.color = mCurrent;
        mNew.color = mCurrent;
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }

    public void OnDone()
    {
        gameObject.SetActive(false);
        mResult(mNew.color);
    }

    public void OnDrag()
    {
        Vector2 localPos = Vector2.zero;
        Vector2 sizeDelta = mWheelTransform.sizeDelta;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(mWheelTransform, GetScreenPos(), Camera.main, out localPos))
        {
            // Shifts the origin by half the wheel size; with a centred pivot, (25,0) in a 100×100
            // wheel becomes (75,50) and samples UV (0.75,0.5).
            localPos += sizeDelta / 2;
            if (localPos.x > 0 && localPos.y > 0 &&
                localPos.x < sizeDelta.x && localPos.y < sizeDelta.y)
            {
                mNew.color = mColorWheel.GetPixelBilinear(localPos.x / sizeDelta.x, localPos.y / sizeDelta.y);
            }
        }
    }

    private void Start()
    {
        mWheelTransform = (RectTransform)mWheelButton.transform;
        mColorWheel = (Texture2D)mWheelButton.GetComponent<RawImage>().mainTexture;
    }

    private Vector2 GetScreenPos()
    {
        return Input.mousePosition;
    }
}
