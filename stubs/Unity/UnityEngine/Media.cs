// Stand-in for the Unity engine's Animation (a clip added to it runs its events), audio, Material, Collider and RaycastHit (no engine here): values kept, nothing audible or visible.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopAll }

    /// <summary>A clip added to an Animation plays over its length; its events call their method on the object at their time.</summary>
    public sealed class Animation : Behaviour
    {
        List<AnimationClip> clips = new List<AnimationClip>();
        public bool isPlaying { get { return Player() != null && Player().clip != null; } }
        public void AddClip(AnimationClip clip, string newName) { clip.name = newName; clips.Add(clip); }
        /// <summary>
        /// Unlike Unity, where this plays the default clip, nothing is started here; it only
        /// returns true.
        /// </summary>
        public bool Play() { return true; }
        public bool Play(string animation)
        {
            AnimationClip clip = clips.Find(c => c.name == animation);
            if (clip != null) (Player() ?? go.AddComponent<ClipPlayer>()).Begin(clip);
            // Returns true even when no clip has that name, where Unity returns false because
            // nothing can be played.
            return true;
        }
        public bool Play(string animation, PlayMode mode) { return Play(animation); }
        public bool IsPlaying(string name) { return isPlaying && Player().clip.name == name; }
        public void Stop() { if (Player() != null) Player().clip = null; }
        ClipPlayer Player() { return (ClipPlayer)go.components.Find(c => c is ClipPlayer && !c.destroyed); }
    }

    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public float length;
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    sealed class ClipPlayer : MonoBehaviour
    {
        internal AnimationClip clip;
        float at;

        internal void Begin(AnimationClip c) { clip = c; at = 0f; }

        void Update()
        {
            if (clip == null) return;
            AnimationClip c = clip;
            float from = at;
            at += Time.deltaTime;
            foreach (AnimationEvent e in c.events)
                if (clip == c && e.time >= from && e.time < at) SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
            if (clip == c && at >= c.length) clip = null;
        }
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
