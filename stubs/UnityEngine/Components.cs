// Stand-in for the Unity engine (not Unity's code): renderers, camera, physics bodies, audio, text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Rule 4: every renderer has 4 materials; `material` is the first. Nothing is drawn.
    public class Renderer : Component
    {
        public const int MaterialCount = 4;

        Material[] mMaterials;
        public bool enabled = true;
        public bool castShadows;
        public bool receiveShadows;

        Material[] Mats()
        {
            if (mMaterials is null)
            {
                mMaterials = new Material[MaterialCount];
                for (int i = 0; i < MaterialCount; i++)
                    mMaterials[i] = new Material { name = "Material" + i };
            }
            return mMaterials;
        }

        public Material material
        {
            get { Material[] m = Mats(); return m.Length > 0 ? m[0] : null; }
            set { Material[] m = Mats(); if (m.Length > 0) m[0] = value; }
        }

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }

        public Material[] materials
        {
            get { return Mats(); }
            set { mMaterials = value; }
        }

        public Material[] sharedMaterials
        {
            get { return Mats(); }
            set { mMaterials = value; }
        }

        public bool isVisible { get { return enabled; } }

        internal override void AfterClone()
        {
            if (mMaterials is null)
                return;
            Material[] copy = new Material[mMaterials.Length];
            for (int i = 0; i < copy.Length; i++)
                copy[i] = mMaterials[i] is null ? null : new Material(mMaterials[i]);
            mMaterials = copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float time = 1f;
        public float startWidth = 1f;
        public float endWidth;
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    // Keeps what is set; mainTexture is what a run can print.
    public class Material : Object
    {
        readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Shader shader;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
            shader = source.shader;
            foreach (KeyValuePair<string, Texture> kv in source.mTextures)
                mTextures[kv.Key] = kv.Value;
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            mTextures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture t;
            return mTextures.TryGetValue(propertyName, out t) ? t : null;
        }

        public void SetColor(string propertyName, Color c)
        {
            if (propertyName == "_Color")
                color = c;
        }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public class Texture : Object
    {
        public int width = 64;
        public int height = 64;
        public TextureWrapMode wrapMode;
        public FilterMode filterMode = FilterMode.Bilinear;
    }

    // A blank texture; its name says what it stands for (Resources path, URL or field name).
    public class Texture2D : Texture
    {
        byte[] mData;

        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
        {
        }

        // Keeps the bytes, so that an encoded picture can be sent back as it came.
        public bool LoadImage(byte[] data)
        {
            mData = data;
            return true;
        }

        public byte[] EncodeToPNG()
        {
            return mData ?? new byte[0];
        }

        public void Apply()
        {
        }

        public void Resize(int w, int h)
        {
            width = w;
            height = h;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    // Keeps what is set; isPlaying holds from Play until Stop or the clip's length of game time.
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public AudioClip clip;
        public AudioClip lastPlayed;    // the clip of the last Play or PlayOneShot, for the host
        bool mPlaying;
        double mStartTime;

        public void Play()
        {
            mPlaying = true;
            mStartTime = Time.GameTime;
            lastPlayed = clip;
        }

        public void Play(ulong delay)
        {
            Play();
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            lastPlayed = oneShot;
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            lastPlayed = oneShot;
        }

        public void Stop()
        {
            mPlaying = false;
        }

        public void Pause()
        {
            mPlaying = false;
        }

        public bool isPlaying
        {
            get
            {
                if (!mPlaying || clip is null)
                    return false;
                if (!loop && Time.GameTime - mStartTime >= clip.length)
                    mPlaying = false;
                return mPlaying;
            }
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    // Keeps what is set; AddForce adds to velocity (mass 1) and to `force`.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 force;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public float drag;

        public void AddForce(float x, float y, float z)
        {
            AddForce(new Vector3(x, y, z));
        }

        public void AddForce(Vector3 f)
        {
            force = force + f;
            velocity = velocity + f;
        }

        public void AddForce(Vector3 f, ForceMode mode)
        {
            AddForce(f);
        }

        public void Sleep()
        {
            velocity = Vector3.zero;
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    // Keeps what is set; trigger messages come from the host (SendMessage).
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return gameObject?.rigidbody; } }
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float characterSize = 1f;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    // Nothing is rendered; the camera keeps its settings and makes rays from its place.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Color backgroundColor = Color.black;
        public int cullingMask = -1;

        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.tag == "MainCamera")
                        return c;
                }
                Object[] all = Engine.FindObjectsOfType(typeof(Camera));
                return all.Length > 0 ? (Camera)all[0] : null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Transform t = transform;
            return new Ray(t.position, t.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position;
        }
    }
}
