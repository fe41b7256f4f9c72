// A plain stand-in for the Unity engine: screen, input, resources, and the devices the game would
// play or open, each printing one line of what it would do. Only the members the game's scripts call.
using System;
using System.IO;
using System.Linq;
using StbImageSharp;

namespace UnityEngine
{
    /// <summary>
    /// Set by the host.
    /// </summary>
    public static class Screen
    {
        public static int width, height;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// Set by the host.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 30; } }
    }

    public class Camera
    {
        public static Camera main { get { return null; } }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Screen-space overlay: a UI object's position is its screen position, so the local point is
        /// the screen point relative to the rect's centre.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform pRect, Vector2 pScreenPoint, Camera pCamera, out Vector2 pLocalPoint)
        {
            pLocalPoint = pScreenPoint - pRect.position;
            return true;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public static class Resources
    {
        /// <summary>
        /// The file named pPath, with any extension, under Resources/ beside the program, or null.
        /// </summary>
        public static T Load<T>(string pPath) where T : Object
        {
            string lDir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(pPath));
            string lFile = Directory.Exists(lDir) ? Directory.GetFiles(lDir, Path.GetFileName(pPath) + ".*").FirstOrDefault() : null;
            if (lFile == null)
                return null;
            Object lResult = typeof(T) == typeof(Texture2D) ? Decode(File.ReadAllBytes(lFile)) : (Object)Activator.CreateInstance(typeof(T));
            lResult.name = Path.GetFileName(pPath);
            return (T)lResult;
        }

        static Texture2D Decode(byte[] pPng)
        {
            var lImage = ImageResult.FromMemory(pPng, ColorComponents.RedGreenBlueAlpha);
            var lTex = new Texture2D(lImage.Width, lImage.Height, TextureFormat.RGBA32, false);
            var d = lImage.Data;
            for (int y = 0; y < lImage.Height; y++)
            {
                for (int x = 0; x < lImage.Width; x++)
                {
                    // PNG rows run top down; row 0 here is the bottom row.
                    int i = ((lImage.Height - 1 - y) * lImage.Width + x) * 4;
                    lTex.SetPixel(x, y, new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f));
                }
            }
            return lTex;
        }
    }

    public enum AudioRolloffMode { Linear }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public AudioRolloffMode rolloffMode;
        public bool loop;

        public void Play(ulong pDelay)
        {
            Console.WriteLine("audio: " + clip?.name + (loop ? " (loop)" : ""));
        }

        public static void PlayClipAtPoint(AudioClip pClip, Vector3 pPosition)
        {
            Console.WriteLine("audio: " + pClip?.name);
        }
    }

    public static class Application
    {
        public static void OpenURL(string pUrl) { Console.WriteLine("url: " + pUrl); }
    }

    public enum FullScreenMovieControlMode { Minimal }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string pPath, Color pBackground, FullScreenMovieControlMode pMode)
        {
            Console.WriteLine("movie: " + pPath);
        }
    }
}
