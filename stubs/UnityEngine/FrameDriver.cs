// Plain stand-in for the Unity engine's player loop and scene loading, not the engine: the example
// and the tests give it a scene builder and run frames. A frame starts new scripts, updates the
// running ones, calls what is due of the Invokes, then destroys and reloads what was asked for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class FrameDriver
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<Call> Invokes = new List<Call>();
        internal static readonly List<GameObject> Doomed = new List<GameObject>();
        internal static bool Reload;
        static Action build;

        internal class Call
        {
            public MonoBehaviour script;
            public string method;
            public float time, rate;
        }

        // A new launch: no remote settings handler is left from an earlier one.
        public static void Load(Action builder)
        {
            build = builder;
            RemoteSettings.Updated = null;
            Time.time = 0;
            Rebuild();
        }

        static void Rebuild()
        {
            Scene.ToList().ForEach(Destroyed);
            Scene.Clear();
            Invokes.Clear();
            Doomed.Clear();
            Reload = false;
            build();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = Scene.SelectMany(thing => thing.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(script => Running(script) && !script.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(script => Running(script) && script.started))
            {
                script.Call("Update");
            }
            foreach (Call call in Invokes.Where(call => call.time <= Time.time).ToList())
            {
                if (call.rate > 0)
                {
                    call.time += call.rate;
                }
                else
                {
                    Invokes.Remove(call);
                }
                call.script.Call(call.method);
            }
            foreach (GameObject thing in Scene.Where(thing => Doomed.Any(doomed => thing.transform.IsChildOf(doomed.transform))).ToList())
            {
                Destroyed(thing);
            }
            Scene.RemoveAll(thing => thing.destroyed);
            Invokes.RemoveAll(call => call.script.gameObject.destroyed);
            Doomed.Clear();
            if (Reload)
            {
                Rebuild();
            }
        }

        // Plays frames of a sixtieth of a second.
        public static void Play(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            {
                Frame(1f / 60);
            }
        }

        // The scripts that have started get OnDestroy.
        static void Destroyed(GameObject thing)
        {
            thing.destroyed = true;
            foreach (MonoBehaviour script in thing.components.OfType<MonoBehaviour>().Where(script => script.started))
            {
                script.Call("OnDestroy");
            }
        }

        static bool Running(MonoBehaviour script)
        {
            return script.enabled && !script.gameObject.destroyed && script.gameObject.activeInHierarchy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame every scene object is destroyed and the scene is built again.
        public static void LoadScene(int sceneBuildIndex)
        {
            FrameDriver.Reload = true;
        }
    }
}
