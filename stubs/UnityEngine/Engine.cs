// The engine stand-in's host side: scenes by build index, the frame loop with Unity's message
// order, Invoke and coroutines, the pointer, and the serialized-field filling of a scene load.
// A host (the player, a test) registers scenes, loads the first one and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class SceneDef { public int index; public string name; public Action build; }
        class Timed { public MonoBehaviour mb; public string method; public double at; public float repeat; }
        class Routine { public MonoBehaviour mb; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public double wakeAt; }

        static readonly Dictionary<int, SceneDef> scenes = new Dictionary<int, SceneDef>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timed> invokes = new List<Timed>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<GameObject> loading;
        static SceneDef active;
        static int? pendingScene;
        static readonly Stopwatch clock = new Stopwatch();
        static double lastFrame;
        static readonly Queue<HashSet<int>> inputFrames = new Queue<HashSet<int>>();
        static readonly HashSet<int> pressed = new HashSet<int>();
        internal static HashSet<int> down = new HashSet<int>(), up = new HashSet<int>(), held = new HashSet<int>();
        internal static GameObject pointer;

        /// <summary>Set by Application.Quit; the host's loop ends on it.</summary>
        public static bool QuitRequested;
        /// <summary>Each Debug.Log line and each exception a script threw, for a host to read.</summary>
        public static readonly List<string> Log = new List<string>();
        public static int Errors;

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = new SceneDef { index = buildIndex, name = name, build = build };
        }

        /// <summary>Drops every object and timer; scenes stay registered. For a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) Destroy(go);
            objects.Clear(); invokes.Clear(); routines.Clear(); inputFrames.Clear(); pressed.Clear();
            down.Clear(); up.Clear(); held.Clear();
            pointer = null; active = null; pendingScene = null; QuitRequested = false;
            lock (Log) Log.Clear();
            Errors = 0;
            clock.Restart(); lastFrame = 0; Time.time = 0; Time.deltaTime = 0;
        }

        /// <summary>Loads a scene at once (the host's first scene).</summary>
        public static void Start(int buildIndex)
        {
            if (!clock.IsRunning) clock.Start();
            DoLoad(buildIndex);
        }

        internal static string ActiveName { get { return active == null ? "" : active.name; } }
        internal static int ActiveIndex { get { return active == null ? -1 : active.index; } }

        internal static void RequestLoad(int index) { pendingScene = index; }
        internal static void RequestLoad(string name)
        {
            SceneDef s = scenes.Values.FirstOrDefault(d => d.name == name);
            if (s == null) throw new ArgumentException("Scene '" + name + "' is not registered");
            pendingScene = s.index;
        }

        // ---------------------------------------------------------------- objects

        internal static void Created(GameObject go)
        {
            objects.Add(go);
            if (loading != null) loading.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (loading != null || !(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
            Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (loading != null && loading.Contains(go.Root)) return;
            bool now = go.activeInHierarchy;
            if (was == now) return;
            foreach (GameObject g in Tree(go))
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now && g.activeInHierarchy) Wake(mb);
                    else if (!now && mb.enabled && mb.awoken) { Call(mb, "OnDisable"); StopCoroutines(mb); }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.enabled) Wake(mb);
            else if (mb.awoken) Call(mb, "OnDisable");
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToList())
                foreach (GameObject g in Tree(c.gameObject)) yield return g;
        }

        /// <summary>
        /// Unity's Object.Destroy waits until after the current Update loop before it destroys
        /// anything. This stub destroys at once, so OnDisable and OnDestroy run inside the caller,
        /// and the object reads as destroyed on the very next line.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in Tree(go).Reverse().ToList())
                {
                    bool live = g.activeInHierarchy;
                    foreach (Component c in g.components.ToList()) DestroyComponent(c, live);
                    g.destroyed = true;
                    objects.Remove(g);
                    if (pointer == g) pointer = null;
                }
                go.transform.SetParent(null);
            }
            else if (obj is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
        }

        static void DestroyComponent(Component c, bool live)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (live && mb.enabled && mb.awoken) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
                invokes.RemoveAll(t => t.mb == mb);
                StopCoroutines(mb);
            }
            c.destroyed = true;
        }

        /// <summary>
        /// Matches only an exact name among active objects, while Unity's GameObject.Find also
        /// accepts a slash-separated path such as "Parent/Child".
        /// </summary>
        internal static GameObject Find(string name)
        {
            return objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>An active object by name, or failing that any object of that name.</summary>
        public static GameObject FindAny(string name)
        {
            return Find(name) ?? objects.FirstOrDefault(g => g.name == name && !g.destroyed);
        }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed).ToList(); } }

        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> saved = loading;
            loading = new List<GameObject>();
            GameObject copy = Clone(src, parent, map);
            List<GameObject> made = loading;
            loading = saved;
            foreach (GameObject g in made)
                foreach (Component c in g.components)
                    if (!(c is Transform)) CopyFields(FindOriginal(map, c), c, map);
            if (saved == null) foreach (GameObject g in made) if (g.activeInHierarchy) foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
            return original is Component ? (T)(object)copy.GetComponent(original.GetType()) : (T)(object)copy;
        }

        /// <summary>
        /// Copies what Unity serializes: references into the copied tree point at the copies, lists
        /// are new, and a button's listeners call the copied components.
        /// </summary>
        static void CopyFields(Object from, Component to, Dictionary<Object, Object> map)
        {
            if (to is Behaviour b) b.enabled = ((Behaviour)from).enabled;
            // Copies every instance field, private and non-serialized ones included, back to the
            // Unity base types. Unity's Instantiate copies only serialized fields and leaves the
            // others at their defaults. A field of a type Unity does not serialize, such as a
            // dictionary, ends up shared here rather than reset.
            for (Type t = to.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    object v = f.GetValue(from);
                    if (v is Object ov && map.TryGetValue(ov, out Object nv)) v = nv;
                    else if (v is Events.UnityEvent ue) v = ue.Copy(o => map.TryGetValue(o, out Object n) ? n : o);
                    else if (v is IList list && f.FieldType.IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list) copy.Add(item is Object io && map.TryGetValue(io, out Object ni) ? ni : item);
                        v = copy;
                    }
                    f.SetValue(to, v);
                }
        }

        static Object FindOriginal(Dictionary<Object, Object> map, Object copy)
        {
            foreach (KeyValuePair<Object, Object> kv in map) if (ReferenceEquals(kv.Value, copy)) return kv.Key;
            return null;
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.activeSelf = src.activeSelf;
            map[src] = go; map[src.transform] = go.transform;
            go.transform.localScale = src.transform.localScale;
            go.transform.position = src.transform.position;
            go.transform.rotation = src.transform.rotation;
            go.transform.SetParent(parent);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                map[c] = go.AddComponent(c.GetType());
            }
            foreach (Transform child in src.transform.children) Clone(child.gameObject, go.transform, map);
            return go;
        }

        // ---------------------------------------------------------------- scene load

        static void DoLoad(int index)
        {
            if (!scenes.TryGetValue(index, out SceneDef def)) throw new ArgumentException("No scene with build index " + index);
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null && !go.kept) Destroy(go);
            invokes.RemoveAll(t => t.mb.destroyed);
            active = def;
            loading = new List<GameObject>();
            try
            {
                def.build();
                for (int done = 0; done < loading.Count; done++)
                    foreach (Component c in loading[done].components.ToList())
                        if (c is MonoBehaviour) FillFields(c);
            }
            finally
            {
                List<GameObject> made = loading;
                loading = null;
                foreach (GameObject g in made)
                    if (g.activeInHierarchy)
                        foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
            }
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }

        /// <summary>
        /// What the scene leaves empty is filled as Unity fills it: lists and arrays empty, strings
        /// "", references with the scene's object named as the field (a game script type also with
        /// the scene's only holder of it), else with a blank placeholder named after the field.
        /// </summary>
        static void FillFields(Component c)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                object v = null;
                if (t == typeof(string)) v = "";
                else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
                else if (t == typeof(GameObject)) v = Named(f.Name, null) ?? new GameObject(f.Name);
                else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                {
                    GameObject holder = Named(f.Name, t);
                    if (holder == null && t.Assembly != typeof(Engine).Assembly)
                    {
                        List<GameObject> all = loading.Where(g => g.GetComponent(t) != null).ToList();
                        if (all.Count == 1) holder = all[0];
                    }
                    // For a component field this stub picks a holder by the field's name or, for a
                    // game script type, by being the only holder in the scene. It falls back to a
                    // new placeholder object. Unity never does this and leaves the field null.
                    v = holder != null ? holder.GetComponent(t) : new GameObject(f.Name).AddComponent(t);
                }
                else if (t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(AnimationCurve)) v = Activator.CreateInstance(t);
                if (v is Object o && !(v is Component) && !(v is GameObject)) o.name = f.Name;
                if (v != null) f.SetValue(c, v);
            }
        }

        static GameObject Named(string name, Type t)
        {
            return loading.FirstOrDefault(g => g.name == name && (t == null || g.GetComponent(t) != null));
        }

        // ---------------------------------------------------------------- frames

        /// <summary>Runs one frame: Start, Update, due Invokes and coroutines, then a pending load.</summary>
        public static void Frame()
        {
            double now = clock.Elapsed.TotalSeconds;
            Time.deltaTime = (float)(now - lastFrame);
            Time.time = (float)now;
            lastFrame = now;

            down.Clear(); up.Clear();
            if (inputFrames.Count > 0)
            {
                HashSet<int> next = inputFrames.Dequeue();
                foreach (int b in next) if (!held.Contains(b)) down.Add(b);
                foreach (int b in held) if (!next.Contains(b)) up.Add(b);
                held = next;
            }

            List<MonoBehaviour> live = objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled && m.awoken).ToList();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            // Only Start and Update are called each frame. FixedUpdate, LateUpdate and OnGUI never
            // run in this stub, although Unity calls them.
            foreach (MonoBehaviour mb in live)
                if (mb.started && Live(mb)) Call(mb, "Update");

            foreach (Timed t in invokes.Where(t => t.at <= now).OrderBy(t => t.at).ToList())
            {
                if (!invokes.Contains(t) || t.mb.destroyed) continue;
                if (t.repeat < 0) invokes.Remove(t); else t.at += Math.Max(t.repeat, 0.0001);
                Call(t.mb, t.method);
            }

            foreach (Routine r in routines.Where(r => r.wakeAt <= now).ToList()) Step(r, now);

            if (pendingScene.HasValue)
            {
                int index = pendingScene.Value;
                pendingScene = null;
                DoLoad(index);
            }
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>Runs frames in real time for the given seconds, about sixty a second.</summary>
        public static void RunFor(double seconds)
        {
            double end = clock.Elapsed.TotalSeconds + seconds;
            do
            {
                Frame();
                if (QuitRequested) return;
                System.Threading.Thread.Sleep(15);
            } while (clock.Elapsed.TotalSeconds < end);
        }

        internal static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = Method(mb.GetType(), method);
            if (m == null) return;
            // Any return value is thrown away. An IEnumerator Start or other coroutine-shaped
            // message never has its body run, while Unity would start it as a coroutine.
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Report(mb, method, e.InnerException); }
        }

        static void Report(MonoBehaviour mb, string method, Exception e)
        {
            Errors++;
            Debug.Log("Exception in " + mb.GetType().Name + "." + method + " on " + mb.name + ": " + e);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        // ---------------------------------------------------------------- Invoke and coroutines

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            invokes.Add(new Timed { mb = mb, method = method, at = clock.Elapsed.TotalSeconds + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(t => t.mb == (object)mb && (method == null || t.method == method));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            Routine r = new Routine { mb = mb };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r, clock.Elapsed.TotalSeconds);
            // The handle returned here is an empty Coroutine. A routine that yields it is resumed
            // on the next pass, as for any unknown yield value, whereas Unity would wait for that
            // coroutine to finish.
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour mb) { routines.RemoveAll(r => r.mb == (object)mb); }

        static void Step(Routine r, double now)
        {
            if (!routines.Contains(r)) return;
            while (r.stack.Count > 0)
            {
                IEnumerator it = r.stack.Peek();
                bool more;
                try { more = it.MoveNext(); }
                catch (Exception e) { Report(r.mb, "coroutine", e); more = false; r.stack.Clear(); }
                if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
                object y = it.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                // Only WaitForSeconds and nested enumerators are honoured here. Every other yield
                // value resumes on the next frame: null, WaitForEndOfFrame and WaitUntil alike. In
                // Unity, WaitUntil waits for its condition and WaitForEndOfFrame waits for the end
                // of the frame. WaitForSeconds here counts real stopwatch time.
                r.wakeAt = y is WaitForSeconds w ? now + w.seconds : now + 0.000001;
                return;
            }
            routines.Remove(r);
        }

        // ---------------------------------------------------------------- pointer

        /// <summary>Puts the pointer over an object; pointer enter and exit handlers get their calls.</summary>
        public static void PointerOver(GameObject go)
        {
            if (pointer == go) return;
            GameObject old = pointer;
            pointer = go;
            if (old != null)
                foreach (EventSystems.IPointerExitHandler h in old.components.OfType<EventSystems.IPointerExitHandler>().ToList())
                    h.OnPointerExit(new EventSystems.PointerEventData());
            if (go != null)
                foreach (EventSystems.IPointerEnterHandler h in go.components.OfType<EventSystems.IPointerEnterHandler>().ToList())
                    h.OnPointerEnter(new EventSystems.PointerEventData());
        }

        /// <summary>Presses a mouse button for one frame and releases it the next (0 left, 1 right).</summary>
        public static void Click(int button)
        {
            inputFrames.Enqueue(new HashSet<int>(pressed) { button });
            inputFrames.Enqueue(new HashSet<int>(pressed));
        }

        /// <summary>Holds a mouse button down from the next frame until Release; clicks meanwhile keep it down.</summary>
        public static void Press(int button) { pressed.Add(button); inputFrames.Enqueue(new HashSet<int>(pressed)); }
        public static void Release(int button) { pressed.Remove(button); inputFrames.Enqueue(new HashSet<int>(pressed)); }

        /// <summary>True while a press or release is still waiting for its frame.</summary>
        public static bool InputPending { get { return inputFrames.Count > 0; } }

        /// <summary>
        /// True while a live behaviour waits for its Start, as after a scene load; in Unity input
        /// reaches a scene only after the Starts of its first frame.
        /// </summary>
        public static bool StartPending
        {
            get { return objects.Any(g => g.activeInHierarchy && g.components.OfType<MonoBehaviour>().Any(m => m.enabled && m.awoken && !m.started)); }
        }
    }
}
