// Stand-in for Unity's assets (engine, not available here): Texture2D with real pixels (PNG/JPG through StbImageSharp), Sprite, AudioClip, Material, Resources placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    // Pixels are stored bottom row first, as Unity addresses them (0,0 is the lower left).
    public class Texture2D : Texture
    {
        int w, h;
        Color[] px;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { w = width; h = height; px = new Color[w * h]; format = textureFormat; }
        public override int width => w;
        public override int height => h;
        public TextureFormat format { get; private set; }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Clamp) { x = Mathf.Clamp(x, 0, w - 1); y = Mathf.Clamp(y, 0, h - 1); }
            else { x = ((x % w) + w) % w; y = ((y % h) + h) % h; }
            return y * w + x;
        }
        public Color GetPixel(int x, int y) => px[Index(x, y)];
        public void SetPixel(int x, int y, Color color) => px[Index(x, y)] = color;
        public Color[] GetPixels() => (Color[])px.Clone();
        public void SetPixels(Color[] colors)
        {
            if (colors.Length != px.Length) throw new ArgumentException("Array size must be at least width*height");
            colors.CopyTo(px, 0);
        }
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }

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
        public byte[] EncodeToJPG(int quality = 75)
        {
            using var ms = new MemoryStream();
            new ImageWriter().WriteJpg(Rgba(), w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms, quality);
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
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
            new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = "" };
    }

    public class AudioClip : Object
    {
        public float length => 0; // no sound art: clips end at once
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; color = source.color; name = source.name; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type) { var o = (ScriptableObject)Activator.CreateInstance(type, true); Clone.Defaults(o); return o; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text = "") { this.text = text; }
        public string text { get; }
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }

    // Art is missing: each path gives a blank placeholder of the asked type, named after the path (the same one on each load).
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new();
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Texture2D));
        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance;
            if (loaded.TryGetValue((path, t), out var o) && o) return o;
            if (t == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (t == typeof(Sprite)) o = Sprite.Create(new Texture2D(2, 2) { name = path }, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (t == typeof(Material)) o = new Material((Shader)null);
            else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var go = new GameObject(path) { asset = true }; // a prefab: outside the scene until instantiated
                Host.objects.Remove(go);
                o = t == typeof(GameObject) ? go : go.GetComponent(t) ?? go.AddComponent(t);
            }
            else o = (Object)Activator.CreateInstance(t, true);
            o.name = path;
            return loaded[(path, t)] = o;
        }
    }
}
