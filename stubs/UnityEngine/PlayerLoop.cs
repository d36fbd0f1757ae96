// Stand-in for the Unity player's frame loop, driven by the Player: the scene list and its loading,
// Awake / OnEnable / Start, FixedUpdate, 2D physics, mouse messages, Update, coroutines, audio time,
// Destroy at the end of the frame. Messages are found by name through reflection, public or not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    static class PlayerLoop
    {
        internal static TextWriter output = Console.Out;
        internal static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string sceneName = string.Empty;
        internal static int sceneIndex = -1;
        internal static string pendingScene;
        internal static bool loading;
        internal static bool quit;
        internal static int frame;
        internal static double time;
        static GameObject mouseTarget;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Log(string line) { output.WriteLine(line); }

        static void LogException(Exception e)
        {
            // Only the exception's type, message and first stack line are logged, where Unity logs
            // the whole trace.
            string where = e.StackTrace == null ? string.Empty : e.StackTrace.Split('\n')[0].Trim();
            Log(e.GetType().Name + ": " + e.Message + " " + where);
        }

        // a new player process: nothing loaded, no input, prefs read again
        internal static void Reset(TextWriter writer)
        {
            output = writer;
            scenes.Clear();
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            sceneName = string.Empty;
            sceneIndex = -1;
            pendingScene = null;
            loading = quit = false;
            frame = 0;
            time = 0;
            mouseTarget = null;
            Input.Reset();
            PlayerPrefs.Reset();
            Physics2D.Reset();
        }

        internal static void Register(GameObject g)
        {
            g.inScene = true;
            objects.Add(g);
        }

        // kept out of the scene: no messages, Find does not see it
        internal static void MakePrefab(GameObject g)
        {
            foreach (GameObject o in g.Hierarchy(false))
            {
                o.inScene = false;
                objects.Remove(o);
            }
        }

        internal static bool Live(GameObject g) => g.inScene && !loading && !g.destroyed;

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
            methods[(type, name)] = found;
            return found;
        }

        internal static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            MethodInfo m = Method(behaviour.GetType(), message);
            if (m == null)
                return;
            try
            {
                object result = m.Invoke(behaviour, m.GetParameters().Length == 0 ? null : new[] { argument });
                if (result is IEnumerator routine)
                    behaviour.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        internal static void SendToObject(GameObject g, string message, object argument = null)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour behaviour && !behaviour.destroyed && g.activeInHierarchy)
                    Send(behaviour, message, argument);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.go.activeInHierarchy)
                return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.destroyed && behaviour.go.activeInHierarchy)
                Send(behaviour, "OnEnable");
        }

        static void WakeAll(GameObject root)
        {
            foreach (GameObject g in root.Hierarchy(true))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour behaviour && !behaviour.destroyed)
                        Wake(behaviour);
        }

        // the object and those of its descendants that stand active below it
        static List<GameObject> ActiveBelow(GameObject root)
        {
            List<GameObject> list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform child in list[i].transformComponent.children)
                    if (child.go.active && !child.go.destroyed)
                        list.Add(child.go);
            return list;
        }

        static void Disable(List<GameObject> gameObjects)
        {
            foreach (GameObject g in gameObjects)
            {
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour behaviour && behaviour.awoken && behaviour.enabled && !behaviour.destroyed)
                        Send(behaviour, "OnDisable");
                coroutines.RemoveAll(r => r.owner.go == g);
            }
        }

        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            if (!Live(root))
                return;
            if (nowActive)
                WakeAll(root);
            else
                Disable(ActiveBelow(root));
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            foreach (GameObject g in copy.Hierarchy(false))
                Register(g);
            if (!loading && copy.activeInHierarchy)
                WakeAll(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(original.name, false) { tag = original.tag, active = original.active };
            map[original] = g;
            map[original.transformComponent] = g.transformComponent;
            if (parent != null)
            {
                g.transformComponent.parentTransform = parent;
                parent.children.Add(g.transformComponent);
            }
            foreach (Component c in original.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.go = g;
                    g.components.Add(copy);
                    map[c] = copy;
                }
            foreach (Transform child in original.transformComponent.children)
                if (!child.go.destroyed)
                    CopyTree(child.go, g.transformComponent, map);
            return g;
        }

        // Unity's rule: the engine's own state and the scripts' public fields; references inside the copied hierarchy point into the copy
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                // Of script fields, only public ones are copied, so a private [SerializeField]
                // field keeps its default in the clone, unlike Unity; and a list or other
                // reference that is not an Object or array is shared by original and copy instead
                // of being copied as Unity's serializer does.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (engine || f.IsPublic))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        internal static bool Step(Coroutine coroutine)
        {
            coroutine.lastFrame = frame;
            try
            {
                if (!coroutine.routine.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                LogException(e);
                return false;
            }
            // Only WaitForSeconds delays a coroutine here; any other yielded value, a nested
            // coroutine included, resumes it on the next frame, unlike Unity, which waits for a
            // yielded coroutine to finish.
            coroutine.resumeTime = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : -1;
            return true;
        }

        // the scene's active objects get OnDisable, as when the scene is left or the application quits
        internal static void DisableScene()
        {
            List<GameObject> old = new List<GameObject>();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    old.Add(g);
            Disable(old);
        }

        internal static void LoadScene(string name)
        {
            DisableScene();
            // The old scene's objects are only marked destroyed and get no OnDestroy, unlike
            // Unity, which sends OnDestroy to their scripts.
            foreach (GameObject g in objects)
                MarkDestroyed(g);
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            mouseTarget = null;
            Physics2D.Reset();

            sceneName = name;
            sceneIndex = scenes.FindIndex(s => s.name == name);
            Log("scene: " + name);
            loading = true;
            scenes[sceneIndex].build();
            loading = false;
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour behaviour && !behaviour.awoken && !g.destroyed && !behaviour.destroyed)
                        Wake(behaviour);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
                c.destroyed = true;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour b && b.awoken && b.enabled && !b.destroyed)
                            list.Add(b);
            return list;
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && !b.go.destroyed && b.enabled && b.go.activeInHierarchy;

        internal static void Frame()
        {
            frame++;
            // Time moves on by exactly Time.step per frame, starting at zero on the first frame
            // (frame 3 gives 0.04), unlike Unity, where it follows the real clock.
            time = (frame - 1) * (double)Time.step;

            foreach (MonoBehaviour b in Running())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate and the 2D physics step run exactly once per frame here, unlike Unity,
            // which runs them zero or more times per frame to keep up with fixed time.
            foreach (MonoBehaviour b in Running())
                if (b.started && Runs(b))
                    Send(b, "FixedUpdate");
            Physics2D.Step();
            Mouse();
            foreach (MonoBehaviour b in Running())
                if (b.started && Runs(b))
                    Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.lastFrame != frame && time >= c.resumeTime - 1e-6 && coroutines.Contains(c) && !Step(c))
                    coroutines.Remove(c);
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is AudioSource source && source.enabled)
                            source.Advance(Time.step);

            EndOfFrame();
            Input.pressed.Clear();
            Input.released.Clear();
            Input.mousePressed = Input.mouseReleased = false;
        }

        static void Mouse()
        {
            if (Input.mousePressed)
            {
                Collider2D hit = Physics2D.Pick(Input.mouse);
                mouseTarget = hit == null ? null : hit.go;
                if (mouseTarget != null)
                    SendToObject(mouseTarget, "OnMouseDown");
            }
            else if (Input.mouseHeld && mouseTarget)
                SendToObject(mouseTarget, "OnMouseDrag");
            if (Input.mouseReleased && mouseTarget != null)
            {
                GameObject target = mouseTarget;
                mouseTarget = null;
                if (target)
                    SendToObject(target, "OnMouseUp");
            }
        }

        /// <summary>
        /// Destroyed scripts get OnDisable here but never OnDestroy, unlike Unity, which sends
        /// OnDestroy when an object or component is destroyed.
        /// </summary>
        static void EndOfFrame()
        {
            Object[] queue = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (Object o in queue)
            {
                if (o.destroyed)
                    continue;
                if (o is GameObject g)
                {
                    if (g.inScene && g.activeInHierarchy)
                        Disable(g.Hierarchy(true));
                    foreach (GameObject part in g.Hierarchy(false))
                    {
                        MarkDestroyed(part);
                        objects.Remove(part);
                        coroutines.RemoveAll(r => r.owner.go == part);
                    }
                    if (g.transformComponent.parentTransform != null)
                        g.transformComponent.parentTransform.children.Remove(g.transformComponent);
                }
                else if (o is Component c)
                {
                    if (c is MonoBehaviour b && b.awoken && b.enabled && c.go.inScene && c.go.activeInHierarchy)
                        Send(b, "OnDisable");
                    c.go.components.Remove(c);
                    c.destroyed = true;
                    coroutines.RemoveAll(r => r.owner == c);
                }
                else
                    o.destroyed = true;
            }

            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }
    }
}
