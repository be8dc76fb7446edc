// Stand-in for the Unity engine, not the engine: scene objects, components and transforms as the
// game's scripts use them. The scene is one flat list that Host runs frame by frame; a transform holds
// its world position, so moving a parent does not carry its children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;

        public virtual string name { get => ownName; set => ownName = value; }

        /// <summary>Adds to the scene a copy of original, with copies of its components, named
        /// original's name plus "(Clone)".</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            clone.SetActive(original.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Skip(1))
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour) behaviour.started = false;
                clone.components.Add(copy);
            }
            return clone;
        }

        public static void Destroy(Object obj) => GameObject.scene.Remove((GameObject)obj);

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        /// <summary>Host side: a new active object in the scene, with its Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            scene.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        /// <summary>Host side: calls the method of that name, private ones too, on every MonoBehaviour
        /// of this object, enabled or not, as the engine delivers trigger contacts, collisions and
        /// animation events. Nothing happens while the object is inactive.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Calls the method that takes value, else the parameterless one, if either is
        /// declared.</summary>
        internal void Call(string methodName, object value = null)
        {
            var methods = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == methodName).ToList();
            var taking = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            if (taking != null) taking.Invoke(this, new[] { value });
            else methods.FirstOrDefault(m => m.GetParameters().Length == 0)?.Invoke(this, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void LookAt(Transform target) => LookAt(target.position);

        /// <summary>Turns forward toward target, keeping the world's up.</summary>
        public void LookAt(Vector3 target)
        {
            var d = target - position;
            if (d.magnitude == 0) return;
            var flat = System.Math.Sqrt(d.x * d.x + d.z * d.z);
            rotation = Quaternion.Euler((float)-Degrees(d.y, flat), (float)Degrees(d.x, d.z), 0);
        }

        static double Degrees(double y, double x) => System.Math.Atan2(y, x) * 180 / System.Math.PI;

        /// <summary>Moves in local space.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        /// <summary>Turns in local space, by degrees.</summary>
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
    }
}
