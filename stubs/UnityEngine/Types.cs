// Plain stand-in for the Unity engine: vectors, inspector attributes, physics components and media
// that have no output of their own.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    /// <summary>Every collider acts as a trigger on its axis-aligned box.</summary>
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;

        internal abstract Vector3 Center { get; }

        internal abstract Vector3 Extents { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 Center => center;

        internal override Vector3 Extents => size * 0.5f;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        internal override Vector3 Center => center;

        internal override Vector3 Extents => Vector3.one * radius;
    }

    public class Camera : Behaviour
    {
    }

    public static class RectTransformUtility
    {
        /// <summary>The point as seen from the camera's position.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => worldPoint - cam.transform.position;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1;

        /// <summary>
        /// Plays nothing here, while Unity's AudioSource.Play starts the clip.
        /// </summary>
        public void Play() { }

        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }

        /// <summary>
        /// Reading material gives the shared material itself here, while Unity gives a copy for
        /// this renderer alone, so changing it here also changes every renderer that shares it.
        /// </summary>
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
