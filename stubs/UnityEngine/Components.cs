// Stand-in for the Unity engine (not Unity's code): renderers, camera, physics bodies, audio, text.
using System;

namespace UnityEngine
{
    // Rule 4: every renderer has 4 materials; `material` is the first. Nothing is drawn.
    public class Renderer : Component
    {
        public const int MaterialCount = 4;

        Material[] mMaterials;
        public bool enabled = true;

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

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    // Keeps what is set; mainTexture is what a run can print.
    public class Material : Object
    {
        public Texture mainTexture;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
        }
    }

    public class Texture : Object
    {
    }

    // A blank texture; its name says what it stands for (Resources path, URL or field name).
    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    // Keeps what is set; lastPlayed tells the host what was played.
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public AudioClip lastPlayed;    // the clip of the last Play or PlayOneShot, for the host

        public void Play()
        {
            lastPlayed = clip;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            lastPlayed = oneShot;
        }

        public void Stop()
        {
        }
    }

    // Keeps what is set; AddForce adds to `force`.
    public class Rigidbody : Component
    {
        public Vector3 force;
        public bool useGravity = true;

        public void AddForce(float x, float y, float z)
        {
            AddForce(new Vector3(x, y, z));
        }

        public void AddForce(Vector3 f)
        {
            force = force + f;
        }
    }

    // Keeps what is set; trigger messages come from the host (SendMessage).
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Texture texture;
    }

    // Nothing is rendered; the camera keeps its settings and makes rays from its place.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public Ray ScreenPointToRay(Vector3 position)
        {
            Transform t = transform;
            return new Ray(t.position, t.forward);
        }
    }
}
