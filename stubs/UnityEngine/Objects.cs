// Stand-in for the Unity engine's scene objects and components: only the members that the
// scripts, the example and the tests call. Nothing is rendered or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;
        public string name;
        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when a tag not defined
        /// in the project is set.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake runs here, while Unity runs a new script's Awake during AddComponent.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        /// <summary>The first object in the scene, active in its hierarchy, with this name.</summary>
        public static GameObject Find(string name)
        {
            // Only whole names match here; Unity also treats a name containing '/' as a path
            // through the hierarchy.
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
    }

    /// <summary>Position and rotation relative to the parent; no scale.</summary>
    public sealed class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position and rotation, as in the engine.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
        }
        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
        /// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Scripts: the engine stand-in (Engine.Frame) calls their message methods by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }
        public void StartCoroutine(IEnumerator routine) { Engine.Begin(this, null, routine); }
        public void StartCoroutine(string methodName)
        {
            Engine.Begin(this, methodName, (IEnumerator)Engine.Call(this, methodName));
        }
        public void StopCoroutine(string methodName) { Engine.Stop(this, methodName, true); }
        public void Invoke(string methodName, float time) { Engine.Begin(this, methodName, null, time); }
        public void CancelInvoke(string methodName) { Engine.Stop(this, methodName, false); }
    }

    /// <summary>Records the clips asked to play; "" stands for the default clip.</summary>
    public sealed class Animation : Behaviour
    {
        public readonly List<string> played = new List<string>();
        public bool Play() { return Play(""); }
        public bool Play(string animation)
        {
            played.Add(animation);
            // Always records the clip and returns true, even with no clip, while Unity returns
            // false when the animation cannot be played.
            return true;
        }
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1, 1, 1, 1);
    }

    public sealed class Rigidbody : Component
    {
        public float mass = 1;
        public bool isKinematic;
    }

    public sealed class AudioSource : Component { }
    public sealed class AudioClip { }
    public sealed class Collision { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The argument is ignored, so adding a marked component adds nothing else, while Unity
        /// also adds the required component.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
