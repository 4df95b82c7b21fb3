// Stand-in for the Unity player (UnityEngine): the frame loop with Unity's messages, Destroy, Invoke and
// coroutines, scenes and Resources from registered definitions, Application, Time, Input from a command
// queue, Screen, PlayerPrefs in a file, Debug to standard output, and the command reader of DESIGN.md.
// Own code written from how the game's scripts use these; it is no copy of Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The running player: objects, the frame loop and the registered scenes and prefabs.</summary>
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabDefs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float time, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static string pendingScene;
        static float fixedAccum;
        internal static int building;
        public static bool Building { get { return building > 0; } }
        public static bool BuildingAssets { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>The first scene (the first of the build's scene list).</summary>
        public static string FirstScene;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; if (FirstScene == null) FirstScene = name; }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabDefs[path] = build; prefabs.Remove(path); }
        public static bool HasScene(string name) { return scenes.ContainsKey(name); }
        static readonly List<Action> everyScene = new List<Action>();
        /// <summary>Objects that every scene holds (as a prefab placed in each scene), built after the scene's own definition.</summary>
        public static void RegisterInEveryScene(Action build) { everyScene.Add(build); }

        /// <summary>Builds a prefab: an asset object outside the scene, that gets no messages until instantiated.</summary>
        public static GameObject BuildAsset(Func<GameObject> build)
        {
            bool was = BuildingAssets;
            BuildingAssets = true;
            try { return build(); }
            finally { BuildingAssets = was; }
        }

        internal static GameObject LoadPrefab(string path)
        {
            GameObject g;
            if (prefabs.TryGetValue(path, out g) && g != null) return g;
            Func<GameObject> def;
            if (!prefabDefs.TryGetValue(path, out def)) return null;
            g = BuildAsset(def);
            prefabs[path] = g;
            return g;
        }

        /// <summary>Forgets every object, scene state and time: a fresh player (the scene and prefab definitions stay).</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                foreach (Component c in g.components) c.destroyed = true;
                g.destroyed = true;
            }
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); prefabs.Clear();
            pendingScene = null; fixedAccum = 0; building = 0; QuitRequested = false;
            Time.ResetClock(); Input.ResetState(); GUI.ResetFrame(); Physics2D.ResetState();
            Application.loadedLevelName = "";
        }

        internal static void Register(GameObject g) { if (!g.asset) objects.Add(g); }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed).ToList(); }
        public static IEnumerable<GameObject> Roots() { return objects.Where(g => !g.destroyed && g.transform.parent == null).ToList(); }

        internal static void Started(GameObject g)
        {
            if (!g.asset && !Building && g.activeInHierarchy) Activated(g);
        }
        internal static void ComponentAdded(Component c)
        {
            GameObject g = c.gameObject;
            if (g.asset || Building || !g.activeInHierarchy || !(c is Behaviour)) return;
            EnableBehaviour((Behaviour)c);
        }

        internal static void Activated(GameObject g)
        {
            if (g.asset || g.destroyed) return;
            foreach (Component c in g.components.ToArray())
            {
                if (!g.activeInHierarchy) return;
                Behaviour b = c as Behaviour;
                if (b == null || b.destroyed) continue;
                if (!b.awoken) { b.awoken = true; Messages.Send(b, "Awake"); }
                if (b.enabled && !b.enabledCalled && g.activeInHierarchy && !b.destroyed) { b.enabledCalled = true; Messages.Send(b, "OnEnable"); }
            }
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf && g.activeInHierarchy) Activated(t.gameObject);
        }
        internal static void Deactivated(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null) continue;
                if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, x => true);
                if (b.enabledCalled) { b.enabledCalled = false; Messages.Send(b, "OnDisable"); }
            }
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf) Deactivated(t.gameObject);
        }
        internal static void EnableBehaviour(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Messages.Send(b, "Awake"); }
            if (b.enabled && !b.enabledCalled && !b.destroyed) { b.enabledCalled = true; Messages.Send(b, "OnEnable"); }
        }
        internal static void DisableBehaviour(Behaviour b)
        {
            if (b.enabledCalled) { b.enabledCalled = false; Messages.Send(b, "OnDisable"); }
        }

        internal static void ScheduleDestroy(Object o, float t) { destroys.Add((o, Time.time + t)); }
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject g = o as GameObject;
            if (g != null)
            {
                if (g.activeInHierarchy) Deactivated(g);
                DestroyTree(g);
                g.transform.DetachRaw();
                return;
            }
            Component c = o as Component;
            if (c is Transform) { DestroyNow(c.gameObject); return; }
            if (c != null)
            {
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    if (b is MonoBehaviour) { StopCoroutines((MonoBehaviour)b, x => true); CancelInvoke((MonoBehaviour)b, null); }
                    if (b.enabledCalled) { b.enabledCalled = false; Messages.Send(b, "OnDisable"); }
                    if (b.awoken) Messages.Send(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            o.destroyed = true;
        }
        static void DestroyTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b is MonoBehaviour) { StopCoroutines((MonoBehaviour)b, x => true); CancelInvoke((MonoBehaviour)b, null); }
                if (b != null && b.awoken) Messages.Send(b, "OnDestroy");
            }
            foreach (Transform t in g.transform.children.ToArray()) DestroyTree(t.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour m, string method, float time, float repeat) { invokes.Add((m, method, Time.time + time, repeat)); }
        internal static void CancelInvoke(MonoBehaviour m, string method) { invokes.RemoveAll(i => i.owner == (object)m && (method == null || i.method == method)); }
        internal static bool IsInvoking(MonoBehaviour m, string method) { return invokes.Any(i => i.owner == (object)m && (method == null || i.method == method)); }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, methodName = name };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }
        static void Step(Coroutine c)
        {
            c.endOfFrame = false;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                c.resumeTime = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : -1;
                c.endOfFrame = y is WaitForEndOfFrame;
                c.waitFor = y as Coroutine;
                c.stepFrame = Time.frameCount;
                return;
            }
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.endOfFrame != endOfFrame || c.owner.destroyed) continue;
                if (c.stepFrame == Time.frameCount && !endOfFrame) continue;
                if (c.resumeTime >= 0 && Time.time < c.resumeTime - 1e-5f) continue;
                if (c.waitFor != null && !c.waitFor.done) continue;
                Step(c);
            }
        }

        // ---- the frame ----
        static IEnumerable<Behaviour> Live()
        {
            foreach (GameObject g in SceneObjects())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.enabled && !b.destroyed && b.awoken) yield return b;
                }
            }
        }
        static void Call(string message, bool needStarted)
        {
            foreach (Behaviour b in Live().ToList())
            {
                if (b.destroyed || !b.isActiveAndEnabled || (needStarted && !b.started)) continue;
                if (!(b is MonoBehaviour) || !Messages.Has(b, message)) continue;
                Messages.Send(b, message);
            }
        }

        /// <summary>Runs one frame of 1/60 s of game time.</summary>
        public static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            foreach (Behaviour b in Live().ToList())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Messages.Send(b, "Start"); }
            fixedAccum += Time.deltaTime;
            while (fixedAccum >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Call("FixedUpdate", true);
                Physics2D.Step(Time.fixedDeltaTime);
            }
            EventSystems.EventSystem.Process();
            Call("Update", true);
            foreach (var i in invokes.ToList())
            {
                if (Time.time < i.time - 1e-5f || !invokes.Contains(i)) continue;
                invokes.Remove(i);
                if (i.owner.destroyed) continue;
                if (i.repeat > 0) invokes.Add((i.owner, i.method, i.time + i.repeat, i.repeat));
                if (i.owner.gameObject.activeInHierarchy || i.repeat <= 0) Messages.Send(i.owner, i.method);
            }
            RunCoroutines(false);
            Call("LateUpdate", true);
            GUI.BeginFrame();
            Call("OnGUI", true);
            GUI.EndFrame();
            RunCoroutines(true);
            foreach (var d in destroys.ToList())
                if (d.time <= Time.time + 1e-5f) { destroys.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadSceneNow(s); }
        }

        internal static void RequestScene(string name)
        {
            if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered"); return; }
            pendingScene = name;
        }
        /// <summary>Destroys every root not kept on load and builds the named scene.</summary>
        public static void LoadSceneNow(string name)
        {
            foreach (GameObject g in Roots()) if (!g.dontDestroy) DestroyNow(g);
            destroys.RemoveAll(d => d.obj.destroyed);
            Application.loadedLevelName = name;
            Time.levelLoadTime = Time.time;
            building++;
            try { scenes[name](); foreach (Action a in everyScene) a(); }
            finally { building--; }
            foreach (GameObject g in Roots()) if (g.activeInHierarchy) Activated(g);
        }
    }

    internal static class Cloner
    {
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (src == null)
            {
                Object kopia = (Object)memberwise.Invoke(original, null);
                kopia.NewId();
                kopia.name = original.name + "(Clone)";
                return kopia;
            }
            List<GameObject> nowe = new List<GameObject>();
            GameObject copy = CopyTree(src, map, nowe);
            foreach (GameObject g in nowe)
            {
                FixFields(g, map);
                foreach (Component c in g.components) FixFields(c, map);
            }
            copy.name = src.name + "(Clone)";
            copy.transform.DetachRaw();
            if (parent != null) copy.transform.SetParentRaw(parent);
            if (pos.HasValue) copy.transform.position = pos.Value;
            if (rot.HasValue) copy.transform.rotation = rot.Value;
            bool asset = Engine.BuildingAssets;
            foreach (GameObject g in nowe) { g.asset = asset; g.dontDestroy = false; Engine.Register(g); }
            if (!asset && !Engine.Building && copy.activeInHierarchy) Engine.Activated(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<GameObject> nowe)
        {
            GameObject g = (GameObject)memberwise.Invoke(src, null);
            g.NewId();
            map[src] = g;
            nowe.Add(g);
            foreach (Component c in src.components)
            {
                Component k = (Component)memberwise.Invoke(c, null);
                k.NewId();
                Behaviour b = k as Behaviour;
                if (b != null) { b.awoken = false; b.started = false; b.enabledCalled = false; }
                map[c] = k;
            }
            foreach (Transform t in src.transform.children) CopyTree(t.gameObject, map, nowe);
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type t)
        {
            FieldInfo[] f;
            if (!fieldCache.TryGetValue(t, out f))
            {
                List<FieldInfo> l = new List<FieldInfo>();
                for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
                    l.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                fieldCache[t] = f = l.Where(x => !x.FieldType.IsPrimitive && x.FieldType != typeof(string) && !x.FieldType.IsEnum).ToArray();
            }
            return f;
        }

        static void FixFields(object o, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(o.GetType()))
            {
                object v = f.GetValue(o);
                object n = Map(v, map);
                if (!ReferenceEquals(v, n)) f.SetValue(o, n);
            }
        }

        static object Map(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v is Type || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            object m;
            if (map.TryGetValue(v, out m)) return m;
            if (v is Object) return v;
            if (v is Delegate)
            {
                Delegate[] lista = ((Delegate)v).GetInvocationList();
                Delegate wynik = null;
                foreach (Delegate d in lista)
                {
                    // a listener on a copied object, or a closure over copied objects, is pointed at the copy
                    object cel = d.Target == null || d.Target is Object && !map.ContainsKey(d.Target) ? d.Target : Map(d.Target, map);
                    Delegate nd = ReferenceEquals(cel, d.Target) ? d : Delegate.CreateDelegate(d.GetType(), cel, d.Method);
                    wynik = Delegate.Combine(wynik, nd);
                }
                return wynik;
            }
            Type t = v.GetType();
            if (t.IsValueType)
            {
                if (t.Namespace == "UnityEngine" || t.Namespace == "System") return v;
                object box = v;
                FixFields(box, map);
                return box;
            }
            if (v is Array)
            {
                Array a = (Array)((Array)v).Clone();
                map[v] = a;
                if (a.Rank == 1) for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList && t.IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(t);
                map[v] = l;
                foreach (object e in (IList)v) l.Add(Map(e, map));
                return l;
            }
            if (v is IDictionary && t.IsGenericType)
            {
                IDictionary d = (IDictionary)Activator.CreateInstance(t);
                map[v] = d;
                foreach (DictionaryEntry e in (IDictionary)v) d[Map(e.Key, map)] = Map(e.Value, map);
                return d;
            }
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return v;
            if (t.Assembly == typeof(Object).Assembly && !t.IsSerializable) return v;
            object k = memberwise.Invoke(v, null);
            map[v] = k;
            FixFields(k, map);
            return k;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        /// <summary>The player's data folder beside the program (its StreamingAssets are copied there by the build).</summary>
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Razenroth_Data"); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        static string persistent;
        /// <summary>Where PlayerPrefs and the player's files live; tests point it at a folder of their own.</summary>
        public static string persistentDataPath
        {
            get { return persistent ?? (persistent = Environment.GetEnvironmentVariable("RAZENROTH_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Razenroth")); }
            set { persistent = value; PlayerPrefs.Forget(); }
        }
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
        public static void Quit() { Engine.QuitRequested = true; }
        /// <summary>
        /// The URL is only written to the log. Unity opens it in the default browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Time
    {
        const float Step = 1f / 60f;
        public static float timeScale = 1;
        public static int frameCount { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// deltaTime is always 1/60 s times timeScale, so every frame is the same length and
        /// targetFrameRate has no effect. In Unity, deltaTime is the measured length of the
        /// previous frame.
        /// </summary>
        public static float deltaTime { get { return Step * timeScale; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float unscaledDeltaTime { get { return Step; } }
        /// <summary>
        /// Setting fixedDeltaTime is ignored here, so the fixed step stays 1/60 s. In Unity the
        /// setter changes the physics step, which defaults to 0.02 s.
        /// </summary>
        public static float fixedDeltaTime { get { return Step; } set { } }
        public static float fixedTime { get { return time; } }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        internal static float levelLoadTime;
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        internal static void BeginFrame() { frameCount++; time += deltaTime; unscaledTime += Step; }
        internal static void ResetClock() { frameCount = 0; time = 0; unscaledTime = 0; timeScale = 1; levelLoadTime = 0; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen = true;
        public static bool showCursor = true;
        public static Resolution[] resolutions
        {
            get
            {
                // Gives the same six sizes at 60 Hz on every machine. Unity lists the modes that
                // the attached monitor actually supports.
                int[][] r = { new[] { 800, 600 }, new[] { 1024, 768 }, new[] { 1280, 720 }, new[] { 1366, 768 }, new[] { 1600, 900 }, new[] { 1920, 1080 } };
                return r.Select(x => new Resolution { width = x[0], height = x[1], refreshRate = 60 }).ToArray();
            }
        }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        /// <summary>
        /// The refresh rate argument is dropped, so currentResolution still reports 60. Unity
        /// passes it on as the preferred refresh rate.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int refresh) { SetResolution(w, h, full); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        internal static void Forget() { values = null; }
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string l in File.ReadAllLines(FilePath))
                    {
                        int i = l.IndexOf('\t');
                        if (i > 0) values[Uri.UnescapeDataString(l.Substring(0, i))] = Uri.UnescapeDataString(l.Substring(i + 1));
                    }
                return values;
            }
        }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
        }
        /// <summary>
        /// Every Set writes the whole file at once. Unity keeps changes in memory until Save or a
        /// normal quit.
        /// </summary>
        static void Set(string k, string v) { Values[k] = v; Save(); }
        public static bool HasKey(string k) { return Values.ContainsKey(k); }
        public static void DeleteKey(string k) { if (Values.Remove(k)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string k, int v) { Set(k, v.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string k, float v) { Set(k, v.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string k, string v) { Set(k, v ?? ""); }
        public static int GetInt(string k, int d = 0) { string v; int r; return Values.TryGetValue(k, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : d; }
        public static float GetFloat(string k, float d = 0) { string v; float r; return Values.TryGetValue(k, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : d; }
        public static string GetString(string k, string d = "") { string v; return Values.TryGetValue(k, out v) ? v : d; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>
        /// Always false here. In Unity it is true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }
        /// <summary>Where the log goes: standard output unless a test says otherwise.</summary>
        public static TextWriter Output = Console.Out;
        public static void Log(object m) { Output.WriteLine(m); }
        public static void Log(object m, Object context) { Log(m); }
        public static void LogFormat(string f, params object[] a) { Log(string.Format(f, a)); }
        public static void LogWarning(object m) { Output.WriteLine("Warning: " + m); }
        public static void LogWarning(object m, Object context) { LogWarning(m); }
        public static void LogError(object m) { Output.WriteLine("Error: " + m); }
        public static void LogError(object m, Object context) { LogError(m); }
        public static void LogErrorFormat(string f, params object[] a) { LogError(string.Format(f, a)); }
        public static void LogException(Exception e) { Output.WriteLine("Exception: " + e); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
        public static void DrawRay(Vector3 a, Vector3 b) { }
        public static void DrawRay(Vector3 a, Vector3 b, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 b, Color c, float d) { }
        public static void Break() { }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        /// <summary>The prefab registered for the path; art that no code builds is a blank placeholder carrying the asked name.</summary>
        public static Object Load(string path, Type t)
        {
            GameObject g = Engine.LoadPrefab(path);
            if (g != null)
            {
                if (t.IsAssignableFrom(typeof(GameObject))) return g;
                if (typeof(Component).IsAssignableFrom(t)) return g.GetComponent(t);
                return null;
            }
            if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t.IsAbstract) return null;
            // A path with no registered prefab gives a new blank instance of the asked type, named
            // after the last part of the path, when that type can be created. Unity returns null
            // for a path that holds no asset.
            Object o = (Object)Activator.CreateInstance(t);
            o.name = Path.GetFileName(path);
            return o;
        }
        /// <summary>
        /// Gives at most the one object found at exactly this path. Unity loads every matching
        /// asset in the folder the path names.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { T o = Load<T>(path); return o == null ? new T[0] : new[] { o }; }
        public static void UnloadUnusedAssets() { }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        LeftCommand = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    /// <summary>Keyboard, mouse and axes, fed by the player loop's commands.</summary>
    public static class Input
    {
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static string typed = "", typedNow = "";
        public static Vector3 mousePosition { get; set; }
        /// <summary>A click this frame (screen point, bottom-left origin), for the GUI and the EventSystem.</summary>
        internal static Vector2? clickNow, clickNext;

        internal static void ResetState() { held.Clear(); now.Clear(); before.Clear(); axes.Clear(); typed = typedNow = ""; clickNow = clickNext = null; mousePosition = Vector3.zero; }
        public static void Hold(KeyCode k, int frames) { held[k] = Math.Max(frames, 1); }
        public static void SetAxis(string name, float v) { axes[name] = v; }
        public static void Type(string text) { typed += text; }
        public static void Click(Vector2 p) { mousePosition = p; clickNext = p; Hold(KeyCode.Mouse0, 1); }

        internal static void BeginFrame()
        {
            before = now;
            now = new HashSet<KeyCode>(held.Where(kv => kv.Value > 0).Select(kv => kv.Key));
            typedNow = typed; typed = "";
            clickNow = clickNext; clickNext = null;
        }
        internal static void EndFrame()
        {
            foreach (KeyCode k in held.Keys.ToList()) if (--held[k] <= 0) held.Remove(k);
        }

        public static bool GetKey(KeyCode k) { return now.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return now.Contains(k) && !before.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return !now.Contains(k) && before.Contains(k); }
        static KeyCode Parse(string name)
        {
            KeyCode k;
            if (name.Length == 1 && char.IsLetterOrDigit(name[0])) return char.IsDigit(name[0]) ? KeyCode.Alpha0 + (name[0] - '0') : KeyCode.A + (char.ToLower(name[0]) - 'a');
            // A name that matches no key gives KeyCode.None, so the query is quietly false. Unity
            // throws an ArgumentException for an unknown key name.
            return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None;
        }
        public static bool GetKey(string name) { return GetKey(Parse(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
        public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
        public static bool anyKey { get { return now.Count > 0; } }
        public static bool anyKeyDown { get { return now.Any(k => !before.Contains(k)); } }
        public static string inputString { get { return typedNow; } }
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
        public static float GetAxisRaw(string name) { float v = GetAxis(name); return v > 0 ? 1 : v < 0 ? -1 : 0; }
        public static bool GetButton(string name) { return GetAxis(name) != 0; }
        /// <summary>
        /// True in every frame while the axis is nonzero, as with GetButton. Unity's GetButtonDown
        /// is true only in the frame the button goes down.
        /// </summary>
        public static bool GetButtonDown(string name) { return GetAxis(name) != 0; }
    }

    /// <summary>The player loop on standard input: the commands of DESIGN.md, one a line.</summary>
    public static class Player
    {
        public static TextWriter Out = Console.Out;

        /// <summary>Loads the scene (default: the first registered) and runs the commands until quit or the end.</summary>
        public static void Run(TextReader input, string scene)
        {
            Load(scene ?? Engine.FirstScene);
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
                if (!Execute(line)) break;
        }

        public static void Load(string scene)
        {
            Engine.Reset();
            Engine.LoadSceneNow(scene);
        }

        public static void Frames(int n) { for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame(); }

        static List<string> Words(string line)
        {
            List<string> w = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                if (line[i] == '"') { int j = line.IndexOf('"', i + 1); if (j < 0) j = line.Length; w.Add(line.Substring(i + 1, j - i - 1)); i = j + 1; continue; }
                int k = i; while (k < line.Length && !char.IsWhiteSpace(line[k])) k++;
                w.Add(line.Substring(i, k - i)); i = k;
            }
            return w;
        }
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>Runs one command; false on quit.</summary>
        public static bool Execute(string line)
        {
            List<string> w = Words(line);
            if (w.Count == 0 || w[0].StartsWith("#")) return true;
            int n;
            switch (w[0])
            {
                case "quit": return false;
                case "frames": Frames(int.Parse(w[1])); break;
                case "seconds": Frames((int)Math.Round(F(w[1]) * 60)); break;
                case "key":
                    n = w.Count > 2 ? int.Parse(w[2]) : 1;
                    KeyCode k;
                    if (!Enum.TryParse(w[1], true, out k)) { Out.WriteLine("unknown key " + w[1]); break; }
                    Input.Hold(k, n); Frames(n); break;
                case "axis": Input.SetAxis(w[1], F(w[2])); break;
                case "mouse": Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0); break;
                case "click":
                    Vector2? p = w.Count > 2 ? new Vector2(F(w[1]), F(w[2])) : ScreenPrinter.FindControl(w[1]);
                    if (p == null) { Out.WriteLine("no control \"" + w[1] + "\" on the screen"); break; }
                    Input.Click(p.Value); Frames(1); break;
                case "press":
                    n = int.Parse(w[2]);
                    Input.Hold(KeyCode.Mouse0 + int.Parse(w[1]), n); Frames(n); break;
                case "type": Input.Type(line.Substring(line.IndexOf("type") + 5)); Frames(1); break;
                case "screen": Out.Write(ScreenPrinter.Screen()); break;
                case "scene": Out.Write(ScreenPrinter.Scene()); break;
                default: Out.WriteLine("unknown command: " + w[0]); break;
            }
            return !Engine.QuitRequested;
        }
    }
}
