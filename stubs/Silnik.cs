// Stand-in for the Unity engine's player loop: the live scene, scene changes and one frame at a
// time, run by the host (the start or a test).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Silnik
    {
        internal static readonly List<Component> komponenty = new List<Component>();
        internal static readonly List<GameObject> doZniszczenia = new List<GameObject>();
        internal static int? nastepnaScena;
        internal static AsyncOperation operacja;

        static readonly List<(MonoBehaviour wlasciciel, IEnumerator kroki)> korutyny = new List<(MonoBehaviour, IEnumerator)>();
        static HashSet<(Collider2D, Collider2D)> styki = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> metody = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// The live scene's components, in creation order.
        /// </summary>
        public static IReadOnlyList<Component> Komponenty => komponenty;

        /// <summary>
        /// Drops the live scene and builds the one registered for that build index, whole, then
        /// sends Awake to its active components in creation order.
        /// </summary>
        public static void ZmienScene(int numer)
        {
            foreach (Component k in komponenty)
            {
                k.gameObject.zniszczony = true;
            }
            komponenty.Clear();
            korutyny.Clear();
            styki.Clear();
            doZniszczenia.Clear();
            nastepnaScena = null;
            operacja = null;
            SceneManagement.SceneManager.sceny[numer]();
            Obudz(komponenty);
        }

        /// <summary>
        /// One frame: Start where due, FixedUpdate, trigger messages, the host's UI event, Update,
        /// one step of each coroutine, then the end of the frame (destroys, key presses, scene
        /// changes).
        /// </summary>
        public static void Klatka(Action zdarzenie = null)
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> skrypty = komponenty.OfType<MonoBehaviour>().ToList();
            var kroki = korutyny.ToList();
            foreach (MonoBehaviour s in skrypty.Where(s => Dziala(s) && !s.wystartowany))
            {
                s.wystartowany = true;
                Wyslij(s, "Start");
            }
            Wyslij(skrypty, "FixedUpdate");
            Fizyka();
            zdarzenie?.Invoke();
            Wyslij(skrypty, "Update");
            foreach (var k in kroki)
            {
                if (k.wlasciciel.gameObject.zniszczony || !k.kroki.MoveNext())
                {
                    korutyny.Remove(k);
                }
            }

            foreach (GameObject obiekt in doZniszczenia)
            {
                obiekt.transform.parent?.dzieci.Remove(obiekt.transform);
                foreach (Component k in obiekt.Wszystkie())
                {
                    k.gameObject.zniszczony = true;
                    komponenty.Remove(k);
                }
            }
            doZniszczenia.Clear();
            Input.wcisniete.Clear();
            if (operacja != null)
            {
                // Progress rises to 0.9 over three frames; the switch comes in the frame after.
                if (operacja.progress < 0.9f)
                {
                    operacja.progress = Math.Min(0.9f, operacja.progress + 0.3f);
                }
                else
                {
                    operacja.isDone = true;
                    nastepnaScena = operacja.scena;
                }
            }
            if (nastepnaScena is int numer)
            {
                ZmienScene(numer);
            }
        }

        static bool Dziala(MonoBehaviour s) => s.enabled && s.gameObject.activeInHierarchy;

        static void Wyslij(List<MonoBehaviour> skrypty, string metoda)
        {
            foreach (MonoBehaviour s in skrypty.Where(s => Dziala(s) && s.wystartowany))
            {
                Wyslij(s, metoda);
            }
        }

        static void Wyslij(MonoBehaviour s, string metoda, params object[] argumenty)
        {
            Type typ = s.GetType();
            if (!metody.TryGetValue((typ, metoda), out MethodInfo m))
            {
                metody[(typ, metoda)] = m = typ.GetMethod(metoda, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            m?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, argumenty, null);
        }

        internal static void Obudz(IEnumerable<Component> ktore)
        {
            foreach (MonoBehaviour s in ktore.OfType<MonoBehaviour>().ToList())
            {
                if (!s.obudzony && s.gameObject.activeInHierarchy)
                {
                    s.obudzony = true;
                    Wyslij(s, "Awake");
                }
            }
        }

        /// <summary>
        /// Runs to the first yield at once, then one step a frame.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour wlasciciel, IEnumerator kroki)
        {
            if (kroki.MoveNext())
            {
                korutyny.Add((wlasciciel, kroki));
            }
        }

        /// <summary>
        /// Sends the trigger messages for pairs of active colliders whose boxes start or stop
        /// overlapping, to the scripts of both objects.
        /// </summary>
        static void Fizyka()
        {
            List<Collider2D> kolidery = komponenty.OfType<Collider2D>().Where(k => k.gameObject.activeInHierarchy).ToList();
            var teraz = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < kolidery.Count; i++)
            {
                for (int j = i + 1; j < kolidery.Count; j++)
                {
                    if (Nachodza(kolidery[i], kolidery[j]))
                    {
                        teraz.Add((kolidery[i], kolidery[j]));
                    }
                }
            }
            foreach (var (a, b) in teraz.Except(styki))
            {
                Wyslij(a, "OnTriggerEnter2D", b);
                Wyslij(b, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in styki.Except(teraz))
            {
                Wyslij(a, "OnTriggerExit2D", b);
                Wyslij(b, "OnTriggerExit2D", a);
            }
            styki = teraz;
        }

        static bool Nachodza(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }

        static void Wyslij(Collider2D kolider, string metoda, Collider2D inny)
        {
            foreach (MonoBehaviour s in kolider.gameObject.komponenty.OfType<MonoBehaviour>().ToList())
            {
                Wyslij(s, metoda, inny);
            }
        }
    }
}
