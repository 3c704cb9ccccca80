// Stand-in for the Unity engine: the part that runs a scene, which Unity keeps to itself. It holds the
// scene's GameObjects, runs a frame as Unity does (Start once before a component's first update, then
// Update, both called by name) and swaps the scene that Application.LoadLevel asks for
// after the frame. The player builds the scenes (sceneBuilder) and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<int> sceneBuilder;
        public static bool quit;
        internal static int levelToLoad = -1;
        // Answers that come on the next frame, as a phone's services answer.
        internal static readonly Queue<Action> nextFrame = new Queue<Action>();

        public static void LoadLevel(int level)
        {
            objects.Clear();
            sceneBuilder(level);
            CallOnce("Start");
        }

        public static void Frame()
        {
            for (int pending = nextFrame.Count; pending > 0; pending--) {
                nextFrame.Dequeue()();
            }
            CallOnce("Start");
            foreach (MonoBehaviour behaviour in Behaviours()) {
                Call(behaviour, "Update");
            }
            if (levelToLoad >= 0) {
                int level = levelToLoad;
                levelToLoad = -1;
                LoadLevel(level);
            }
        }

        internal static void Call(object target, string method)
        {
            MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (found != null) {
                found.Invoke(target, null);
            }
        }

        private static void CallOnce(string method)
        {
            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (!behaviour.startCalled) {
                    behaviour.startCalled = true;
                    Call(behaviour, method);
                }
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }
    }
}
