// Stand-in for the Unity engine: Object, GameObject, Component, MonoBehaviour and Transform, with only the
// members that the scripts call. Messages are called by name on the scripts' own methods, as the engine does.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Copy(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (MonoBehaviour behaviour in Engine.Behaviours(clone.transform))
            {
                behaviour.Send("Awake");
            }
            return clone;
        }

        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.roots.Add(transform);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            // Only the flag changes here: no OnEnable or OnDisable is sent, unlike in Unity.
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            // The transform is not kept in components, so GetComponent<Transform>() gives null in
            // this stub, whereas Unity returns the transform.
            return (T)components.Find(component => component is T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent when a component is added, unlike Unity, which calls it at once on
            // an active object. Here Awake runs only in Load and Instantiate.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // A copy with its children and components and the values of their fields.
        internal GameObject Copy(string copyName)
        {
            GameObject copy = new GameObject(copyName) { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.angle = transform.angle;
            foreach (Component component in components)
            {
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(child.gameObject.name).transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeSelf)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(invocation => invocation.behaviour == this);
        }

        internal void Send(string message, params object[] arguments)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
        }

        // Start runs once, before the first FixedUpdate or Update.
        internal void Tick(string message)
        {
            if (!started)
            {
                started = true;
                Send("Start");
            }
            Send(message);
        }
    }

    public enum Space
    {
        World,
        Self
    }

    // A 2D transform: a position, a rotation about z and a scale, each relative to the parent.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal float angle;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // Keeps the local values.
        public Transform parent
        {
            get => parentTransform;
            // Unity's parent setter keeps the world position and changes the local values instead.
            set
            {
                (parentTransform?.children ?? Engine.roots).Remove(this);
                parentTransform = value;
                (value?.children ?? Engine.roots).Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0, 0, angle + (parent == null ? 0 : parent.rotation.angle));
            set => angle = value.angle - (parent == null ? 0 : parent.rotation.angle);
        }

        public Vector3 up
        {
            get => rotation * new Vector3(0, 1, 0);
            set => rotation = Quaternion.Euler(0, 0, System.MathF.Atan2(-value.x, value.y) * 180 / System.MathF.PI);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            // Only zAngle is used here; the x and y angles are ignored, while Unity applies all
            // three.
            angle += zAngle;
        }

        Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + Quaternion.Euler(0, 0, angle) * Vector3.Scale(localScale, point);
            return parent == null ? inParent : parent.TransformPoint(inParent);
        }

        Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parent == null ? point : parent.InverseTransformPoint(point);
            Vector3 local = Quaternion.Euler(0, 0, -angle) * (inParent - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }
}
