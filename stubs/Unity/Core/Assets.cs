// Stand-in for the Unity engine: data and art assets. Art (sprites, textures, clips, materials, fonts, meshes)
// is a blank placeholder.

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(System.Type type)
        {
            var so = (ScriptableObject)System.Activator.CreateInstance(type, true);
            EngineLoop.CallMessage(so, "Awake", null);
            EngineLoop.CallMessage(so, "OnEnable", null);
            return so;
        }

        public static ScriptableObject CreateInstance(string className)
        {
            foreach (var assembly in System.AppDomain.CurrentDomain.GetAssemblies())
            foreach (var type in assembly.GetTypes())
                if (type.Name == className && typeof(ScriptableObject).IsAssignableFrom(type)) return CreateInstance(type);
            return null;
        }

        public void SetDirty() { }
    }

    public class TextAsset : Object
    {
        private readonly string _text;
        public TextAsset() : this("") { }
        public TextAsset(string text) { _text = text ?? ""; }
        public string text => _text;
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(_text);
        public long dataSize => bytes.Length;
        public override string ToString() => _text;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        /// <summary>
        /// No pixels are kept: writes and Apply do nothing, GetPixel gives Color.clear, LoadImage
        /// keeps the old size yet returns true, and EncodeToPNG gives no bytes; Unity stores
        /// pixels, resizes on LoadImage and encodes real PNG data.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
        public Color GetPixel(int x, int y) => Color.clear;
        public void SetPixels(Color[] colors) { }
        public Color[] GetPixels() => new Color[width * height];
        public void Apply() { }
        public bool LoadImage(byte[] data) => true;
        public byte[] EncodeToPNG() => new byte[0];
        public void ReadPixels(Rect source, int destX, int destY) { }
        public static Texture2D whiteTexture => new Texture2D();
        public static Texture2D blackTexture => new Texture2D();
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
        public void Release() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; } = new Texture2D();
        public Rect rect => new Rect(0, 0, texture.width, texture.height);
        public Rect textureRect => rect;
        public Vector2 pivot => Vector2.zero;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width, rect.height));
        public float pixelsPerUnit => 100f;
        public Vector4 border => Vector4.zero;

        /// <summary>
        /// rect, pivot and pixelsPerUnit are ignored: the sprite spans its whole texture at 100
        /// pixels per unit with a zero pivot, unlike Unity.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture };
    }

    public sealed class AudioClip : Object
    {
        public float length => 1f;
        public int samples => 44100;
        public int channels => 1;
        public int frequency => 44100;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Material : Object
    {
        private Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source?.shader; color = source?.color ?? Color.white; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; }
        /// <summary>
        /// Setters store nothing, so GetFloat gives 0, GetColor white and HasProperty false
        /// whatever was set; Unity's materials keep these values.
        /// </summary>
        public void SetFloat(string name, float value) { }
        public void SetFloat(int id, float value) { }
        public float GetFloat(string name) => 0f;
        public void SetColor(string name, Color value) { }
        public void SetColor(int id, Color value) { }
        public Color GetColor(string name) => Color.white;
        public void SetTexture(string name, Texture value) { }
        public void SetInt(string name, int value) { }
        public void SetVector(string name, Vector4 value) { }
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
        public bool HasProperty(string name) => false;
    }

    public sealed class Font : Object { }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public void Clear() { }
        public void RecalculateBounds() { }
    }
}
