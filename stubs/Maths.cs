// A plain stand-in for the Unity engine: vectors, colours, random numbers, curves and textures held
// in memory, with only the members the game's scripts call.
using System;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero { get { return default; } }

        public static Vector2 operator +(Vector2 pA, Vector2 pB) { return new Vector2(pA.x + pB.x, pA.y + pB.y); }
        public static Vector2 operator -(Vector2 pA, Vector2 pB) { return new Vector2(pA.x - pB.x, pA.y - pB.y); }
        public static Vector2 operator /(Vector2 pA, float pD) { return new Vector2(pA.x / pD, pA.y / pD); }

        public static implicit operator Vector2(Vector3 pV) { return new Vector2(pV.x, pV.y); }
        public static implicit operator Vector3(Vector2 pV) { return new Vector3(pV.x, pV.y, 0); }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero { get { return default; } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color clear { get { return new Color(0, 0, 0, 0); } }

        public static Color operator +(Color pA, Color pB) { return new Color(pA.r + pB.r, pA.g + pB.g, pA.b + pB.b, pA.a + pB.a); }
        public static Color operator *(Color pA, float pS) { return new Color(pA.r * pS, pA.g * pS, pA.b * pS, pA.a * pS); }

        public static Color Lerp(Color pA, Color pB, float pT)
        {
            pT = Math.Clamp(pT, 0, 1);
            return new Color(pA.r + (pB.r - pA.r) * pT, pA.g + (pB.g - pA.g) * pT, pA.b + (pB.b - pA.b) * pT, pA.a + (pB.a - pA.a) * pT);
        }
    }

    public static class Random
    {
        static readonly System.Random mRandom = new System.Random();

        /// <summary>
        /// Never returns pMax.
        /// </summary>
        public static int Range(int pMin, int pMax) { return mRandom.Next(pMin, pMax); }
    }

    public class AnimationCurve
    {
        float mTimeStart, mValueStart, mTimeEnd, mValueEnd;

        public static AnimationCurve Linear(float pTimeStart, float pValueStart, float pTimeEnd, float pValueEnd)
        {
            return new AnimationCurve { mTimeStart = pTimeStart, mValueStart = pValueStart, mTimeEnd = pTimeEnd, mValueEnd = pValueEnd };
        }

        public float Evaluate(float pTime)
        {
            float lT = Math.Clamp((pTime - mTimeStart) / (mTimeEnd - mTimeStart), 0, 1);
            return mValueStart + (mValueEnd - mValueStart) * lT;
        }
    }

    public enum TextureFormat { RGB24, RGBA32 }
    public enum TextureWrapMode { Clamp }
    public enum FilterMode { Bilinear }

    public class Texture : Object { }

    /// <summary>
    /// Pixels held in memory, row 0 at the bottom; there is no renderer to upload them to.
    /// </summary>
    public class Texture2D : Texture
    {
        public readonly int width, height;
        public TextureWrapMode wrapMode;
        public FilterMode filterMode;
        readonly Color[] mPixels;

        /// <summary>
        /// Format and mip chain are ignored, and pixels stay full floats with alpha. In Unity,
        /// RGB24 stores eight bits per channel, and GetPixel on it returns alpha 1.
        /// </summary>
        public Texture2D(int pWidth, int pHeight, TextureFormat pFormat, bool pMipChain)
        {
            width = pWidth;
            height = pHeight;
            mPixels = new Color[pWidth * pHeight];
        }

        /// <summary>
        /// Always clamps, whatever wrapMode holds. Unity clamps or repeats out-of-range coordinates
        /// according to wrapMode.
        /// </summary>
        public Color GetPixel(int pX, int pY)
        {
            return mPixels[Math.Clamp(pY, 0, height - 1) * width + Math.Clamp(pX, 0, width - 1)];
        }

        public void SetPixel(int pX, int pY, Color pColor)
        {
            if (pX >= 0 && pY >= 0 && pX < width && pY < height)
                mPixels[pY * width + pX] = pColor;
        }

        public void Apply() { }

        public Color GetPixelBilinear(float pU, float pV)
        {
            float lX = pU * width - 0.5f, lY = pV * height - 0.5f;
            int lX0 = (int)Math.Floor(lX), lY0 = (int)Math.Floor(lY);
            float lFx = lX - lX0, lFy = lY - lY0;
            return Color.Lerp(Color.Lerp(GetPixel(lX0, lY0), GetPixel(lX0 + 1, lY0), lFx),
                              Color.Lerp(GetPixel(lX0, lY0 + 1), GetPixel(lX0 + 1, lY0 + 1), lFx), lFy);
        }
    }
}
