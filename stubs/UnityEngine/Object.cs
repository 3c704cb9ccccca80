// Stand-in for the Unity engine: objects, components and the scene's GameObjects, with only the members
// that src/ and the player call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public AudioSource audio { get { return gameObject.audio; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool startCalled;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the component and calls its Awake, as Unity does.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
        }

        /// <summary>
        /// Turns the position by angle degrees about the axis through point (Rodrigues' rotation).
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            double kx = axis.x / length, ky = axis.y / length, kz = axis.z / length;
            double vx = position.x - point.x, vy = position.y - point.y, vz = position.z - point.z;
            double cos = Math.Cos(angle * Math.PI / 180), sin = Math.Sin(angle * Math.PI / 180);
            double along = (kx * vx + ky * vy + kz * vz) * (1 - cos);
            position = new Vector3(
                (float)(point.x + vx * cos + (ky * vz - kz * vy) * sin + kx * along),
                (float)(point.y + vy * cos + (kz * vx - kx * vz) * sin + ky * along),
                (float)(point.z + vz * cos + (kx * vy - ky * vx) * sin + kz * along));
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>
    /// A sphere round the object's position that Physics.Raycast can hit.
    /// </summary>
    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// A camera that looks along +z: the screen point (X, Y) is the world point (X, Y).
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Engine.objects) {
                    Camera camera = o.GetComponent<Camera>();
                    if (camera != null) {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector2 point)
        {
            return new Ray(new Vector3(point.x, point.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        /// <summary>
        /// Prints the clip's name, unless this source is muted or the listener's volume is 0.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (!mute && AudioListener.volume > 0) {
                Console.WriteLine("sound: " + clip.name);
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;
    }
}
