/*
 * Owns a screen-sized RGB texture shown through a RawImage, plus the drawing region Button. Awake
 * creates the texture, sizes the RectTransform to it and whites it out. Paint stamps a brush
 * centred on a pixel and blends it over what is already there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas : MonoBehaviour
{
    public RawImage mImage;
    public Button mDrawingRegion;
    private Texture2D mCanvasTex;

    private void Awake()
    {
        // The texture is sized to the screen, and BrushController passes screen coordinates
        // straight through as pixel positions.
        mCanvasTex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        mImage.texture = mCanvasTex;
        mCanvasTex.wrapMode = TextureWrapMode.Clamp;
        mCanvasTex.filterMode = FilterMode.Bilinear;
        //Auto change canvas size
        RectTransform lTransform = (RectTransform)transform;
        var lSizeDelta = lTransform.sizeDelta;
        lSizeDelta.x = mCanvasTex.width;
        lSizeDelta.y = mCanvasTex.height;
        lTransform.sizeDelta = lSizeDelta;
        Clear();
    }

    public void Clear()
    {
        int w = mCanvasTex.width;
        int h = mCanvasTex.height;
        for (int j = 0; j < w; j++) {
			for (int k = 0; k < h; k++) {
                mCanvasTex.SetPixel(j, k, Color.white);
            }
        }
        mCanvasTex.Apply();
    }

    public void Paint(int pX, int pY, Brush pBrush)
    {
        int lWidth = pBrush.width, lHeight = pBrush.height;
        // Centres the stamp: a width of 5 gives halfW 2, so columns run from pX-2 to pX+2.
        int halfW = lWidth / 2, halfH = lHeight / 2;

        //Simple non transparent paint
        int lPosX, lPosY;
        Color lSrc;
        for(int j = 0; j < lWidth; j++)
        {
            for(int k = 0; k < lHeight; k ++)
            {
                lPosX = j + pX - halfW;
                lPosY = k + pY - halfH;
                lSrc = pBrush.GetColorAt(j, k);
                var lDest = mCanvasTex.GetPixel(lPosX, lPosY);
                // Blends source over destination by source alpha: src rgb (0.5,0,0) with alpha 0.5
                // over white gives (1,0.5,0.5), and alpha is then forced to 1.
                lSrc = lSrc + lDest * (1 - lSrc.a);
                lSrc.a = 1;
                mCanvasTex.SetPixel(lPosX, lPosY, lSrc);
            }
        }
        
        mCanvasTex.Apply();
    }
}
