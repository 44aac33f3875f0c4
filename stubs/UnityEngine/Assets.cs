// Stand-in for Unity's assets (engine, not available here): Texture2D with real pixels (PNG/JPG through StbImageSharp), Sprite, AudioClip, Material, Resources placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
    }

    // Pixels are stored bottom row first, as Unity addresses them (0,0 is the lower left); coordinates wrap (repeat).
    public class Texture2D : Texture
    {
        int w, h;
        Color[] px;
        public Texture2D(int width, int height) { w = width; h = height; px = new Color[w * h]; }
        public override int width => w;
        public override int height => h;

        int Index(int x, int y) => ((y % h) + h) % h * w + ((x % w) + w) % w;
        public Color GetPixel(int x, int y) => px[Index(x, y)];
        public void SetPixel(int x, int y, Color color) => px[Index(x, y)] = color;
        /// <summary>
        /// Apply does nothing in this stub, unlike Unity, where it uploads the changed pixels to
        /// the GPU. GetPixel, EncodeToPNG and CopyTexture here read the pixel array directly, so an
        /// edit shows even without Apply.
        /// </summary>
        public void Apply() { }

        public bool LoadImage(byte[] data)
        {
            ImageResult img;
            try { img = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            if (img == null) return false;
            w = img.Width; h = img.Height; px = new Color[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = ((h - 1 - y) * w + x) * 4;
                    px[y * w + x] = new Color32(img.Data[i], img.Data[i + 1], img.Data[i + 2], img.Data[i + 3]);
                }
            return true;
        }

        byte[] Rgba()
        {
            var d = new byte[w * h * 4];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Color32 c = px[y * w + x];
                    int i = ((h - 1 - y) * w + x) * 4;
                    d[i] = c.r; d[i + 1] = c.g; d[i + 2] = c.b; d[i + 3] = c.a;
                }
            return d;
        }
        public byte[] EncodeToPNG()
        {
            using var ms = new MemoryStream();
            new ImageWriter().WritePng(Rgba(), w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }

        internal override Object CopyAsset() { var t = (Texture2D)base.CopyAsset(); t.px = (Color[])px.Clone(); return t; }
    }

    public static class Graphics
    {
        public static void CopyTexture(Texture src, int srcElement, int srcMip, int srcX, int srcY, int srcWidth, int srcHeight, Texture dst, int dstElement, int dstMip, int dstX, int dstY)
        {
            if (src is not Texture2D s || dst is not Texture2D d) return;
            for (int y = 0; y < srcHeight; y++)
                for (int x = 0; x < srcWidth; x++) d.SetPixel(dstX + x, dstY + y, s.GetPixel(srcX + x, srcY + y));
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; internal set; }
    }

    public class AudioClip : Object
    {
        public float length => 0; // no sound art: clips end at once
    }

    public class Material : Object { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { var o = (T)Activator.CreateInstance(typeof(T), true); Clone.Defaults(o); return o; }
    }

    // Art is missing: each path gives a blank placeholder of the asked type, named after the path (the same one on each load).
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new();
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Texture2D));
        static Object Load(string path, Type t)
        {
            if (loaded.TryGetValue((path, t), out var o) && o) return o;
            // A path with no asset gets a new placeholder in this stub, unlike Unity, where
            // Resources.Load returns null. The untyped Load here asks for a Texture2D, where Unity
            // returns the first asset of any type at the path.
            if (t == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (t == typeof(Sprite)) o = new Sprite { rect = new Rect(0, 0, 2, 2) };
            else o = (Object)Activator.CreateInstance(t, true);
            o.name = path;
            return loaded[(path, t)] = o;
        }
    }
}
