// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        internal virtual bool Gone => destroyed;

        /// <summary>
        /// A destroyed object is false and equal to null, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !(obj is null) && !obj.Gone;
        }

        public static bool operator ==(Object a, Object b)
        {
            return (!a && !b) || ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Takes effect at the end of the frame, for the object and its children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroying.Add((GameObject)obj);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Engine.Clone(original, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Awaken(clone);
            return clone;
        }

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            GameObject clone = Engine.Clone(original, parent);
            if (worldPositionStays)
            {
                clone.transform.position = original.transform.position;
            }
            Engine.Awaken(clone);
            return clone;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// An active object under an inactive parent does not run.
        /// </summary>
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(obj => obj.tag == tag && obj.activeInHierarchy);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(obj => obj.name == name && obj.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool Gone => gameObject.destroyed;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            Engine.Send(gameObject, methodName, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        /// <summary>
        /// World position: the parent's position plus localPosition scaled by the parent's scale.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parent is null)
                {
                    return localPosition;
                }
                Vector3 scale = parent.Scale(), origin = parent.position;
                return new Vector3(origin.x + scale.x * localPosition.x, origin.y + scale.y * localPosition.y, origin.z + scale.z * localPosition.z);
            }
            set
            {
                if (parent is null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = parent.Scale(), origin = parent.position;
                localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, (value.z - origin.z) / scale.z);
            }
        }

        Vector3 Scale()
        {
            if (parent is null)
            {
                return localScale;
            }
            Vector3 scale = parent.Scale();
            return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs to the first yield at once; the rest waits in the frame's coroutine step.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName, null);
        }
    }

    public class SerializeField : System.Attribute
    {
    }
}
