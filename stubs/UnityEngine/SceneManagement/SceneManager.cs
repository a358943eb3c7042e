/*
 * Stand-in for Unity's scene handling and player loop: the host registers a builder for each
 * build index and runs frames; a frame advances a scene loading in the background, starts new
 * scripts, updates them, draws OnGUI, runs due Invokes and coroutines, then destroys what was
 * destroyed and loads a requested scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float due;

            public Pending(MonoBehaviour owner, string method, float due)
            {
                this.owner = owner;
                this.method = method;
                this.due = due;
            }
        }

        private static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static int sceneToLoad = -1;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static AsyncOperation loading;

        public static int frameCount { get; private set; }
        public static int activeScene { get; private set; } = -1;

        /// <summary>True while a scene is being loaded.</summary>
        public static bool busy { get { return loading != null || sceneToLoad >= 0; } }

        public static void register(int buildIndex, Action builder)
        {
            builders[buildIndex] = builder;
        }

        /// <summary>Asks for a scene; it is loaded at the end of the frame.</summary>
        public static void load(int buildIndex)
        {
            sceneToLoad = buildIndex;
        }

        public static IEnumerable<GameObject> activeObjects()
        {
            return objects.Where(o => o.activeInHierarchy && !o.destroyed);
        }

        private static List<MonoBehaviour> scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.isActiveAndEnabled).ToList();
        }

        internal static void destroyLater(Object obj)
        {
            toDestroy.Add(obj);
        }

        /// <summary>Runs one frame of the given length in seconds; says whether it loaded a scene.</summary>
        public static bool frame(float seconds)
        {
            frameCount++;
            Time.frameLength = seconds;
            Time.time += Time.deltaTime;
            // Unity's asynchronous loads advance with the real loading work; here progress grows
            // by 0.25 each frame, so a load from LoadLevelAsync finishes on the fourth frame after
            // the call and the scene is built at the end of that frame.
            if (loading != null && (loading.progress += 0.25f) >= 1f)
            {
                loading.isDone = true;
                sceneToLoad = loading.buildIndex;
                loading = null;
            }
            List<MonoBehaviour> fresh;
            while ((fresh = scripts().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour script in fresh)
                {
                    script.started = true;
                    script.send("Start");
                }
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour script in scripts())
                    if (script.started)
                        script.send(message);
            GUI.labels.Clear();
            foreach (MonoBehaviour script in scripts())
                script.send("OnGUI");
            foreach (Pending invoke in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner)
                    invoke.owner.send(invoke.method);
            }
            // Unity resumes coroutines that yield null after Update and before LateUpdate; this
            // stub resumes each of them once here, after LateUpdate, OnGUI and the due Invokes.
            foreach (Coroutine coroutine in coroutines.ToList())
                coroutine.resume();
            coroutines.RemoveAll(c => c.done);
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                destroyNow(obj);
            }
            Input.keysDown.Clear();
            if (sceneToLoad < 0)
                return false;
            int index = sceneToLoad;
            sceneToLoad = -1;
            unload();
            activeScene = index;
            builders[index]();
            return true;
        }

        /// <summary>Destroys every object of the scene, as Unity does on a load or on quitting.</summary>
        public static void unload()
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
                destroyNow(o);
            invokes.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            loading = null;
        }

        private static void destroyNow(Object obj)
        {
            if (!obj)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = obj as Component;
                (component as MonoBehaviour)?.send("OnDestroy");
                obj.destroyed = true;
                component?.gameObject.components.Remove(component);
                return;
            }
            foreach (Transform child in go.transform)
                destroyNow(child.gameObject);
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>())
                script.send("OnDestroy");
            foreach (Component component in go.components)
                component.destroyed = true;
            go.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
        }
    }
}
