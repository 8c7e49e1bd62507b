// Stand-in for the Unity engine: blank components and assets that keep what is set on them, in
// place of the renderer, the audio, the animation system and the physics engine, which are not
// here. The host delivers the physics' messages itself (GameObject.SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        /// <summary>z is the distance ahead along the camera's facing, negative behind.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            // Unlike Unity, x and y here are world distances along the camera's right and up axes,
            // not viewport fractions from 0 to 1.
            Vector3 offset = position - transform.position;
            return new Vector3(Vector3.Dot(offset, transform.Direction(new Vector3(1f, 0f, 0f))), Vector3.Dot(offset, transform.Direction(new Vector3(0f, 1f, 0f))), Vector3.Dot(offset, transform.Direction(Vector3.forward)));
        }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        public bool Play(string animation) { playing = animation; return true; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
        /// <summary>
        /// This gives a new clip of length 1 for any name; Unity returns null for a clip the
        /// Animation does not hold.
        /// </summary>
        public AnimationClip GetClip(string name) { return new AnimationClip { name = name }; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, string> transitions = new Dictionary<string, string>();
        string state = "Base.Idle";

        /// <summary>Set by the host in place of the controller asset: the parameter set true moves to the state.</summary>
        public void AddTransition(string parameter, string toState) { transitions[parameter] = toState; }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            if (value && transitions.ContainsKey(name)) state = transitions[name];
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }

        /// <summary>
        /// Unity uses its own fixed hash. string.GetHashCode can differ between runs of the
        /// program, so a hash must not be stored or compared across runs.
        /// </summary>
        public static int StringToHash(string name) { return name.GetHashCode(); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center, size;
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component { }
}
