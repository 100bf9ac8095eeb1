// Stand-in for the Unity engine (not Unity's code): the parts a scene's objects carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        Dictionary<int, float> weights = new Dictionary<int, float>();
        internal override void OnCopy() { integers = new Dictionary<string, int>(integers); weights = new Dictionary<int, float>(weights); }

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
        public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
        public float GetLayerWeight(int layerIndex) { return weights.TryGetValue(layerIndex, out float v) ? v : 0; }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, while Unity clears it when a non-looping clip ends;
        /// PlayOneShot plays nothing.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
            float dx = (position.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height;
            float dy = (position.y / Screen.height * 2 - 1) * h;
            return new Ray(transform.position, transform.rotation * new Vector3(dx, dy, 1));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        internal virtual Vector3 Min { get { return transform.position; } }
        internal virtual Vector3 Max { get { return transform.position; } }
        internal bool Live { get { return this && enabled && gameObject.activeInHierarchy; } }
    }

    // An axis-aligned box around the object's position.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        /// <summary>
        /// Ignores rotation and scale, which Unity applies to a box collider.
        /// </summary>
        internal override Vector3 Min { get { return transform.position + center - size / 2; } }
        internal override Vector3 Max { get { return transform.position + center + size / 2; } }
    }

    public static class Physics
    {
        // The nearest enabled collider that the ray enters within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            foreach (var c in Host.Live<Collider>().Where(c => c.Live))
                if (Slab(ray.origin, ray.direction, c.Min, c.Max, out float enter, out float exit, out Vector3 normal)
                    && enter >= 0 && enter <= maxDistance && (hitInfo.collider == null || enter < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = enter, normal = normal, point = ray.origin + ray.direction * enter };
            return hitInfo.collider != null;
        }

        // Where the line origin + t * direction enters and leaves the box, and the face it enters by.
        internal static bool Slab(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float enter, out float exit, out Vector3 normal)
        {
            enter = float.NegativeInfinity;
            exit = float.PositiveInfinity;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float o = origin[i], d = direction[i];
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < min[i] || o > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > enter)
                {
                    enter = t1;
                    normal = Vector3.zero;
                    if (i == 0) normal.x = -Math.Sign(d); else if (i == 1) normal.y = -Math.Sign(d); else normal.z = -Math.Sign(d);
                }
                exit = Math.Min(exit, t2);
            }
            return enter <= exit;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        HashSet<Collider> touching = new HashSet<Collider>();
        internal override void OnCopy() { touching = new HashSet<Collider>(); }

        /// <summary>
        /// Ignores the position, so it adds no torque as Unity would, and it treats the force as
        /// applied over one fixed step.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            velocity = velocity + force / mass * Time.fixedDeltaTime;
        }

        // Moves and falls; a collider that its own collider first overlaps on the way gets
        // OnTriggerEnter, and so does its own object.
        internal void Move()
        {
            // Moves once per frame with deltaTime, while Unity steps bodies with fixedDeltaTime,
            // and it stops at no collider.
            if (useGravity) velocity.y -= 9.81f * Time.deltaTime;
            Vector3 step = velocity * Time.deltaTime;
            transform.position = transform.position + step;
            var own = GetComponent<Collider>();
            if (own == null || !own.Live) return;
            Vector3 half = (own.Max - own.Min) / 2, from = (own.Min + own.Max) / 2 - step;
            var now = new Dictionary<Collider, float>();
            foreach (var c in Host.Live<Collider>().Where(c => c.Live && c.gameObject != gameObject))
                if (Physics.Slab(from, step, c.Min - half, c.Max + half, out float enter, out float exit, out _) && enter <= 1 && exit >= 0)
                    now[c] = enter;
            // Any overlap sends OnTriggerEnter here; Unity sends it only when one of the colliders
            // is a trigger.
            foreach (var c in now.Keys.Where(c => !touching.Contains(c)).OrderBy(c => now[c]).ToList())
            {
                if (!this || Host.ToDestroy.Contains(gameObject)) break;
                gameObject.Send("OnTriggerEnter", new object[] { c }, false);
                c.gameObject.Send("OnTriggerEnter", new object[] { own }, false);
            }
            touching = new HashSet<Collider>(now.Keys);
        }
    }

    public class Material : Object { }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// Ignores rect and pivot, which Unity uses to cut the sprite from the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        // For the host to read: Quit was asked for, and the run is over.
        public static bool HasQuit;
        public static void Quit() { HasQuit = true; }
    }
}
