// Stand-in for the Unity engine: the scene's objects and their components, with only the members
// that the scripts in src/ call. It is not the engine; it lets the scripts run on a plain host.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        // A copy of the object and of its components, in the scene at the given place.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name);
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
                copy.components.Add(component.CopyTo(copy));
            return copy;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj is not null)
                Scene.destroying.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
                Scene.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject o in Scene.objects)
                if (o.name == name)
                    return o;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Scene.Run(this, routine);
        }
    }

    // The cubes' parent stays at the origin, unturned, so position and rotation are the same in
    // the world as under the parent.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent = p;
        }

        // Turns about the object's own axes.
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation)
        {
            position = position + localRotation * translation;
        }
    }
}
