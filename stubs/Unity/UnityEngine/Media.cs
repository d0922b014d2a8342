// Stand-in for the Unity engine's Animation, audio, Material, Collider and RaycastHit (no engine here): values kept, nothing audible or visible.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopAll }

    public sealed class Animation : Behaviour
    {
        public bool isPlaying { get { return false; } }
        public bool Play() { return true; }
        public bool Play(string animation) { return true; }
        public bool Play(string animation, PlayMode mode) { return true; }
        public bool IsPlaying(string name) { return false; }
        public void Stop() { }
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying, loop, mute;
        public float pitch = 1f;
        public void Pause() { isPlaying = false; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float GetFloat(string propertyName) { float v; return floats.TryGetValue(propertyName, out v) ? v : 0f; }
        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public struct RaycastHit
    {
        internal RaycastHit(Transform transform) : this() { this.transform = transform; }
        public Transform transform { get; private set; }
    }
}
