// Stand-in for the Unity engine: vectors, colours and rays, with only the members that src/ and the
// player call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public void Set(float newX, float newY)
        {
            x = newX;
            y = newY;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color blue { get { return new Color(0, 0, 1, 1); } }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        /// <summary>
        /// Unlike Unity's Ray, which normalizes the direction it is given, this stub keeps it as
        /// passed, while Raycast here counts on unit length.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest object whose sphere collider the ray (of unit direction) meets within
        /// distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            float nearest = distance;
            foreach (GameObject o in Engine.objects) {
                // Only sphere colliders are hit here, unlike Unity, where Raycast meets any
                // collider.
                SphereCollider collider = o.GetComponent<SphereCollider>();
                if (collider == null) {
                    continue;
                }
                float cx = o.transform.position.x - ray.origin.x;
                float cy = o.transform.position.y - ray.origin.y;
                float cz = o.transform.position.z - ray.origin.z;
                float along = cx * ray.direction.x + cy * ray.direction.y + cz * ray.direction.z;
                float aside = cx * cx + cy * cy + cz * cz - along * along;
                float radius2 = collider.radius * collider.radius;
                if (aside > radius2) {
                    continue;
                }
                float entry = along - (float)Math.Sqrt(radius2 - aside);
                if (entry >= 0 && entry < nearest) {
                    nearest = entry;
                    hit.transform = o.transform;
                }
            }
            return hit.transform != null;
        }
    }
}
