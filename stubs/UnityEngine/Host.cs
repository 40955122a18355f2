// Stand-in for Unity's player loop and scene loading: not Unity. The example and the tests drive it,
// one frame at a time, the way the engine drives the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        // The scenes of the build settings: a builder for each build index.
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> coroutines = new();
        static readonly List<(Object obj, float at)> destroys = new();
        static int frame;

        // One frame: Awake once for active objects, Start once before the first Update, Update,
        // then due coroutines and delayed destroys.
        public static void Step(float deltaTime = 0.1f)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.awoken && Live(b)))
            {
                b.awoken = true;
                b.Message("Awake", null);
            }
            foreach (var b in behaviours.Where(b => !b.started && Live(b) && b.enabled))
            {
                b.started = true;
                b.Message("Start", null);
            }
            foreach (var b in behaviours.Where(b => b.started && Live(b) && b.enabled))
                b.Message("Update", null);
            foreach (var c in coroutines.ToList().Where(c => c.frame < frame && c.at <= Time.time))
            {
                coroutines.Remove(c);
                if (Live(c.owner))
                    Run(c.owner, c.routine);
            }
            foreach (var d in destroys.ToList().Where(d => d.at <= Time.time))
            {
                destroys.Remove(d);
                Destroy(d.obj, 0);
            }
            Input.down.Clear();
            Input.up.Clear();
        }

        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
            Step();
        }

        public static void Release(KeyCode key)
        {
            Input.up.Add(key);
            Step();
        }

        // A prefab is an asset, not a scene object: it is never updated and outlives scene loads.
        public static GameObject Prefab(GameObject obj)
        {
            objects.Remove(obj);
            return obj;
        }

        public static void Load(int buildIndex)
        {
            foreach (var o in objects.ToList())
                Destroy(o, 0);
            coroutines.Clear();
            destroys.Clear();
            Debug.Log("Loading scene " + buildIndex);
            scenes[buildIndex]();
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed)
                return;
            if (t > 0)
            {
                destroys.Add((obj, Time.time + t));
                return;
            }
            obj.destroyed = true;
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            if (obj is GameObject go)
            {
                objects.Remove(go);
                go.transform.parent = null;
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ToList().ForEach(child => Destroy(child.gameObject, 0));
            }
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;
    }
}
