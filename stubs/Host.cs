// Host side of the Unity stand-in, not Unity API: what the Unity player does around the scripts.
// The program that runs them (the example, the tests) registers scene builders, steps frames,
// presses keys, looks objects up and reads the count of script exceptions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int pending = -1;
        internal static AsyncOperation loading;
        internal static double now;
        internal static int frame;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly List<string> lines = new List<string>();
        public static int errors;
        public static bool quit;

        public static void Register(int index, string name, Action build) { scenes[index] = (name, build); }

        internal static int IndexOf(string name)
        {
            foreach (var scene in scenes)
                if (scene.Value.name == name) return scene.Key;
            return -1;
        }

        // Drops every object of the current scene, with their coroutines, invokes and tweens, and
        // builds the scene registered under index.
        public static void Load(int index)
        {
            var scene = scenes[index];
            pending = -1;
            loading = null;
            GameObject.all.Clear();
            Print("scene " + index + " " + scene.name);
            scene.build();
        }

        // Forgets the saved prefs, the printed lines and the errors, as a fresh install would start.
        public static void Reset()
        {
            GameObject.all.Clear();
            PlayerPrefs.ints.Clear();
            lines.Clear();
            keys.Clear();
            errors = 0;
            quit = false;
            pending = -1;
            loading = null;
        }

        public static void Press(KeyCode key) { keys.Add(key); }

        public static void Step(float deltaTime = 0.02f)
        {
            if (pending >= 0) Load(pending);
            Time.deltaTime = deltaTime;
            now += deltaTime;
            frame++;
            if (loading != null && (loading.progress = Math.Min(1, loading.progress + deltaTime)) >= 1)
            {
                loading.isDone = true;
                pending = loading.scene;
                loading = null;
            }
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.enabled) live.Add(mb);
            foreach (MonoBehaviour mb in live)
                if (!mb.started && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    mb.Call("Start", null);
                }
            foreach (MonoBehaviour mb in live)
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) mb.Call("Update", null);
            foreach (MonoBehaviour mb in live) mb.Tick();
            keys.Clear();
        }

        // Finds an object by name even when inactive; "A/B" is the child B of A.
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            GameObject go = GameObject.all.Find(g => g.name == names[0]);
            for (int i = 1; go != null && i < names.Length; i++)
            {
                Transform t = go.transform;
                go = null;
                for (int c = 0; go == null && c < t.childCount; c++)
                    if (t.GetChild(c).gameObject.name == names[i]) go = t.GetChild(c).gameObject;
            }
            return go;
        }

        public static IEnumerable<Component> Components(GameObject go) { return go.components; }

        internal static void Print(string line)
        {
            lines.Add(line);
            Console.WriteLine(line);
        }

        internal static void Fail(Exception ex, string where)
        {
            errors++;
            Print("exception in " + where + ": " + ex.GetType().Name + ": " + ex.Message);
        }
    }
}
