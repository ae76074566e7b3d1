// Stand-in for the Unity engine (the host that loads these scripts; it is not rebuilt here):
// objects, components, parents, tags and messages by name. No physics, rendering or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unity runs Awake and OnEnable on a new component at once; this stub calls nothing, which
        /// is why Level sends Start itself.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        /// <summary>Calls the named method, private ones too, on every MonoBehaviour of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Transform : Component
    {
        /// <summary>Set as is: the local position stays where it was.</summary>
        public Transform parent { get; set; }
        public Vector3 localPosition { get; set; }
        /// <summary>
        /// Always straight up here; Unity's up follows the transform's rotation.
        /// </summary>
        public Vector3 up => new Vector3(0f, 1f, 0f);

        public Vector3 position
        {
            // Adds the parent positions only; Unity also applies the parents' rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A name with no matching method is skipped silently. Unity's SendMessage by default
            // logs an error when no receiver is found.
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void Invoke(string methodName, float time)
        {
            Time.At(time, this, methodName, () => Call(methodName, null));
        }

        public void CancelInvoke(string methodName)
        {
            Time.Cancel(this, methodName);
        }

        /// <summary>Runs the routine to its first yield; a WaitForSeconds resumes it on the clock.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
                Time.At(wait, this, null, () => StartCoroutine(routine));
            }
        }
    }
}
