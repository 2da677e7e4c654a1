// Stand-in for the Unity engine: time, input, logging, rendering and the host's frame loop, with
// only the members that the scripts in src/ call, and those that a host needs to run them. It is
// not the engine; it lets the scripts run on a plain host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    public static class Input
    {
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        static float mouseX, mouseY;

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
        }

        // The host's: a key released in the next frame.
        public static void Release(KeyCode key)
        {
            released.Add(key);
        }

        // The host's: the mouse's movement in the next frame.
        public static void Move(float x, float y)
        {
            mouseX += x;
            mouseY += y;
        }

        internal static void Clear()
        {
            released.Clear();
            mouseX = mouseY = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        // Each copy has its own material.
        internal override Component CopyTo(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    // Stands for the renderer's lighting, which is not rebuilt: it does nothing.
    public static class DynamicGI
    {
        public static void SetEmissive(Renderer renderer, Color color)
        {
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    // The host's side: the one scene, its frames and its prefabs. Time is the sum of the frames played.
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double time;

        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        // An object outside the scene, which neither runs nor is found, while its copies do.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Clear()
        {
            objects.Clear();
            destroying.Clear();
            coroutines.Clear();
        }

        public static void Play(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
                if (time >= coroutine.wake && objects.Contains(coroutine.owner.gameObject))
                {
                    coroutines.Remove(coroutine);
                    Run(coroutine.owner, coroutine.routine);
                }
            foreach (AudioSource source in objects.SelectMany(o => o.components).OfType<AudioSource>())
                source.Advance(deltaTime);
            foreach (Object o in destroying)
            {
                o.destroyed = true;
                objects.Remove(o as GameObject);
            }
            destroying.Clear();
            Input.Clear();
        }

        // Runs the coroutine to its next yield, and has it wait there.
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, time + ((routine.Current as WaitForSecondsRealtime)?.seconds ?? 0)));
        }

        static void Call(MonoBehaviour behaviour, string name)
        {
            (Type, string) key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
