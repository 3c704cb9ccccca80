// Stand-in for the Unity engine: input, time, log and application, with only the members that src/ and
// the player call. The player sets the touch and the key of each frame.
using System;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began, Moved, Ended
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static Touch? touch;
        public static KeyCode? keyDown;

        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            return touch.Value;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool isEditor;

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}
