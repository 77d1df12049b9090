// Stand-in for Unity's engine, written for these scripts: objects, the scene and the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool alive => !destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is always active, keeps the original's field values with reference fields
            // shared, and gets no child objects, unlike Unity, which keeps an inactive original's
            // copy inactive, copies children and points internal references at the copy.
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            clone.transform.position = position;
            foreach (var component in original.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour script)
                {
                    script.started = false;
                }
                clone.components.Add(copy);
            }
            return clone;
        }

        /// <summary>
        /// Only a GameObject can be destroyed in this stub, since a component throws on the cast
        /// where Unity would remove just that component; removal happens after LateUpdate.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

        public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();

        public static implicit operator bool(Object obj) => (object)obj != null && obj.alive;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj && this == obj;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        /// <summary>
        /// Only this object's flag changes: children of an inactive object still run here, unlike
        /// Unity, and no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool alive => gameObject.alive;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        Vector3 upward = new Vector3(0, 1);
        Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 up
        {
            get => upward;
            set
            {
                if (value.magnitude > 0)
                {
                    upward = value.normalized;
                }
            }
        }

        public Vector3 right => new Vector3(upward.y, -upward.x);
        public int childCount => children.Count;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    // Plays the frames that Unity's player would play, on the active objects of the one scene.
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static List<T> Live<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var scripts = Live<MonoBehaviour>();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }

            // Only enter messages are sent, never the Stay or Exit messages Unity sends.
            var boxes = Live<BoxCollider2D>();
            var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if (!a.Overlaps(b))
                    {
                        continue;
                    }
                    overlapping.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a, "OnTriggerEnter2D", b);
                        Send(b, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = overlapping;

            scripts.ForEach(s => Call(s, "Update"));
            scripts.ForEach(s => Call(s, "LateUpdate"));
            while (doomed.Count > 0)
            {
                var obj = doomed[0];
                doomed.RemoveAt(0);
                Kill(obj);
            }
        }

        internal static void EndScene()
        {
            scene.ForEach(g => g.destroyed = true);
            scene.Clear();
            doomed.Clear();
            touching.Clear();
        }

        static void Kill(GameObject obj)
        {
            if (!obj)
            {
                return;
            }
            obj.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, "OnDestroy"));
            obj.transform.children.ToList().ForEach(child => Kill(child.gameObject));
            obj.transform.SetParent(null);
            obj.destroyed = true;
            scene.Remove(obj);
        }

        static void Send(Component receiver, string message, object argument) =>
            receiver.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, message, argument));

        static void Call(MonoBehaviour script, string message, params object[] arguments)
        {
            if (script.gameObject && script.gameObject.activeSelf)
            {
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Every object goes at once with no OnDestroy, where Unity loads the scene later and
            // sends OnDestroy to what it unloads.
            Engine.EndScene();
            active.buildIndex = sceneBuildIndex;
        }
    }
}
