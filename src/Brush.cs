using UnityEngine;

/// <summary>
/// A paint stamp: the shape's alpha from a brush texture, in color, scaled by opacity.
/// </summary>
public class Brush
{
    public Color color;
    public float size;
    public float opacity = 1;

    private Texture2D mTex;

    public Brush(Texture2D pTex, Color pColor, float pSize)
    {
        mTex = pTex;
        color = pColor;
        size = pSize;
    }

    public static Texture2D LoadBrushTex(string pName)
    {
        return Resources.Load<Texture2D>("Brushes/" + pName);
    }

    /// <summary>
    /// size is a fraction of the screen height; the canvas has one texel per screen pixel.
    /// </summary>
    public int width
    {
        get { return (int)System.Math.Round(size * Screen.height); }
    }

    public int height
    {
        get { return width; }
    }

    /// <summary>
    /// Colour at a texel of the stamp, with r, g, b already multiplied by its alpha, as Canvas.Paint
    /// blends it.
    /// </summary>
    public Color GetColorAt(int x, int y)
    {
        float lShapeAlpha = mTex.GetPixelBilinear((x + 0.5f) / width, (y + 0.5f) / height).a;
        return color * (lShapeAlpha * opacity);
    }
}
