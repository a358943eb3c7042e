/*
 * Stand-in for Unity's rendering, sound and GUI pieces (Texture2D, AudioSource, Animation,
 * ParticleSystem, GUIText, GUITexture, GUI.Label, the asset holders) and AndroidJavaObject. There
 * is no renderer or speaker: textures keep their pixels, sounds print "sound NAME", GUI labels are
 * kept for the host to print, and AndroidJavaObject calls a .NET object's methods by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        private readonly Color[] pixels;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        /// <summary>The block's pixels row by row from its lower left corner; the mip level is ignored.</summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel = 0)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
        }

        public void Apply(bool updateMipmaps) { }

        public void Compress(bool highQuality) { }
    }

    public class Sprite : Object { }
    public class Font : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class Canvas : Behaviour { }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("sound " + clip.name);
        }

        public void Stop() { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play()
        {
            return isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPaused { get; private set; }

        public void Pause(bool withChildren)
        {
            isPaused = true;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Color color;
        public Rect pixelInset;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The labels drawn in the last frame, for the host to print.</summary>
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }
    }

    /// <summary>No JVM here: wraps a .NET object and calls its methods by name.</summary>
    public class AndroidJavaObject
    {
        private readonly object target;

        public AndroidJavaObject(object target)
        {
            this.target = target;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)target.GetType().GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }
    }
}
