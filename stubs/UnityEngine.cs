// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// and the start call, with the behaviour the scripts rely on. Silnik.cs runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine keeps: objects, components and assets.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Copies the object, its children and its components' fields. The copy is named
        /// "name(Clone)", hangs under parent and gets Awake at once.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Component komponent = original as Component;
            GameObject zrodlo = komponent != null ? komponent.gameObject : (GameObject)(Object)original;
            GameObject kopia = Kopiuj(zrodlo, parent);
            kopia.name = zrodlo.name + "(Clone)";
            Silnik.Obudz(kopia.Wszystkie());
            if (komponent == null)
            {
                return (T)(Object)kopia;
            }
            return (T)(Object)kopia.komponenty[zrodlo.komponenty.IndexOf(komponent)];
        }

        static GameObject Kopiuj(GameObject oryginal, Transform rodzic)
        {
            GameObject kopia = (GameObject)oryginal.MemberwiseClone();
            kopia.zasob = kopia.zniszczony = false;
            kopia.komponenty = new List<Component>();
            foreach (Component k in oryginal.komponenty)
            {
                Component nowy = (Component)k.MemberwiseClone();
                if (nowy is MonoBehaviour skrypt)
                {
                    skrypt.obudzony = skrypt.wystartowany = false;
                }
                kopia.Dolacz(nowy);
            }
            kopia.transform.dzieci = new List<Transform>();
            kopia.transform.SetParent(rodzic);
            foreach (Transform dziecko in oryginal.transform.dzieci)
            {
                Kopiuj(dziecko.gameObject, kopia.transform);
            }
            return kopia;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject obiekt)
            {
                Silnik.doZniszczenia.Add(obiekt);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag;
        internal List<Component> komponenty = new List<Component>();
        internal bool zasob, zniszczony;

        /// <summary>
        /// With typeof(RectTransform) among components the object's transform is a RectTransform,
        /// as on a UI object; the other types are added as components.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Dolacz(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type typ in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(typ);
            }
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && !zasob && !zniszczony
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Transform transform => (Transform)komponenty[0];

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Silnik.Obudz(Wszystkie());
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return Dolacz((Component)Activator.CreateInstance(componentType));
        }

        internal Component Dolacz(Component komponent)
        {
            komponent.gameObject = this;
            komponenty.Add(komponent);
            Silnik.komponenty.Add(komponent);
            return komponent;
        }

        public T GetComponent<T>()
        {
            return komponenty.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// This object's components, then its children's, in hierarchy order.
        /// </summary>
        internal IEnumerable<Component> Wszystkie()
        {
            return komponenty.Concat(transform.dzieci.SelectMany(d => d.gameObject.Wszystkie()));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        internal List<Transform> dzieci = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.dzieci.Remove(this);
            parent = p;
            p?.dzieci.Add(this);
        }

        public Transform GetChild(int index) => dzieci[index];

        public Transform Find(string n) => dzieci.Find(d => d.name == n);

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }

        /// <summary>
        /// Walks a copy of the children, so destroying or adding children on the way is safe.
        /// </summary>
        public IEnumerator GetEnumerator() => dzieci.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Silnik sends Awake, Start, Update, FixedUpdate, OnTriggerEnter2D and OnTriggerExit2D to the
    /// methods of those names.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool obudzony, wystartowany;

        public void StartCoroutine(IEnumerator routine)
        {
            Silnik.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// A trigger box of the given size, centred on its object's position.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size;
    }

    public class Sprite : Object
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public class SerializeField : Attribute
    {
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public enum KeyCode
    {
        Escape, E, R, G, F5, F6, LeftShift
    }

    /// <summary>
    /// The host fills wcisniete (pressed in this frame; cleared at its end), trzymane (held) and
    /// osie (the axes).
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> wcisniete = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> trzymane = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> osie = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => wcisniete.Contains(key);

        public static bool GetKey(KeyCode key) => trzymane.Contains(key) || wcisniete.Contains(key);

        public static float GetAxis(string axisName) => osie.GetValueOrDefault(axisName);
    }

    /// <summary>
    /// Every frame is one fixed step; time adds them up.
    /// </summary>
    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public static class Random
    {
        static readonly System.Random los = new System.Random();

        /// <summary>
        /// The upper bound is exclusive.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) => los.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> zasoby = new Dictionary<string, Object>();

        /// <summary>
        /// The host registers an object under a path. It stays out of the scene, as an asset does.
        /// </summary>
        public static void Dodaj(string path, GameObject zasob)
        {
            zasob.zasob = true;
            zasoby[path] = zasob;
        }

        public static Object Load(string path) => zasoby.GetValueOrDefault(path);
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit; the host's loop ends on it.
        /// </summary>
        public static bool zakonczona;

        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/');

        public static void Quit()
        {
            zakonczona = true;
        }
    }

    /// <summary>
    /// Public fields, nested classes and lists, enums as numbers, handed on to System.Text.Json.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions opcje = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), opcje);

        /// <summary>
        /// Unreadable text throws System.ArgumentException.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, opcje);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
        internal int scena;
    }
}
