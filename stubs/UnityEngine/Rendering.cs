// Stand-in for the Unity engine's renderer, sound and animation (UnityEngine), kept plain: nothing
// is drawn or heard; each part holds what the scripts set, and GUI records what a frame drew.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Camera.main and ScreenPointToRay work from the host's objects and the fixed Screen size.
    /// Textures, lines, shaders and audio only keep or ignore what scripts set.
    /// </summary>
    public class Camera : Behaviour
    {
        public float depth;
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                return Host.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>())
                    .FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tanHalf = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360.0);
            float aspect = (float)Screen.width / Screen.height;
            float nx = 2f * position.x / Screen.width - 1f;
            float ny = 2f * position.y / Screen.height - 1f;
            Vector3 local = new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }

        /// <summary>
        /// Copies nothing, where Unity reads pixels from the active render target into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // Any name gives a new shader, where Unity returns null for a shader it cannot find.
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material(Shader shader)
        {
            name = shader == null ? "" : shader.name;
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
        }
    }

    public class Renderer : Component
    {
        Material instance;

        /// <summary>This renderer's own material, made on first use.</summary>
        public Material material
        {
            get { return instance ?? (instance = new Material(null)); }
            set { instance = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Draws nothing and holds nothing: nothing reads the line back.</summary>
    public class LineRenderer : Renderer
    {
        public void SetWidth(float start, float end)
        {
        }

        public void SetColors(Color start, Color end)
        {
        }

        public void SetVertexCount(int count)
        {
        }

        public void SetPosition(int index, Vector3 position)
        {
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static Matrix4x4 matrix;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.Drawn.Add(text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Host.Drawn.Add("[texture " + (image == null ? "" : image.name) + "]");
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>Plays nothing; records what was played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play()
        {
            // isPlaying stays true until Stop is called, whereas Unity clears it when a clip that
            // does not loop reaches its end.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip shot)
        {
            oneShots.Add(shot);
        }
    }

    /// <summary>Keeps its parameters by name; plays no animation.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is bool b && b;
        }
    }

    /// <summary>A placeholder: the legacy animation player.</summary>
    public class Animation : Behaviour
    {
    }

    public enum WrapMode
    {
        Clamp = 1,
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
