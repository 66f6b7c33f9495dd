// Stand-in for the game engine, which is not here: camera, raycasts against boxes, renderers, text and animators.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Every camera uses this fixed orthographic size of 1.8, while in Unity orthographicSize
        /// is a settable property of each camera.
        /// </summary>
        internal const float orthographicSize = 1.8f;

        public static Camera main => Host.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 at = transform.position;
            return new Vector3(at.x + (p.x - Screen.width / 2f) * unit, at.y + (p.y - Screen.height / 2f) * unit, at.z + p.z);
        }

        // Host call: where a world point shows on the screen, the inverse of ScreenToWorldPoint.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 at = transform.position;
            return new Vector3((p.x - at.x) / unit + Screen.width / 2f, (p.y - at.y) / unit + Screen.height / 2f, p.z - at.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 world = ScreenToWorldPoint(p);
            return new Ray(new Vector3(world.x, world.y, transform.position.z), transform.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct Bounds
    {
        public Vector3 size { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Host.Live<BoxCollider>())
            {
                float t = box.Entry(ray);
                if (t > 0 && t < nearest)
                {
                    nearest = t;
                    hit.collider = box;
                }
            }
            return hit.collider is not null;
        }
    }

    public class Collider : Component
    {
        public Bounds bounds => new Bounds { size = Extent() };

        internal virtual Vector3 Extent() => new Vector3();
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal override void Added()
        {
            Sprite sprite = GetComponent<SpriteRenderer>()?.sprite;
            if (sprite) size = new Vector3(sprite.width, sprite.height, 0.2f);
        }

        internal override Vector3 Extent()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z));
        }

        // Distance along the ray to where it enters the box; not positive when it misses or starts inside.
        internal float Entry(Ray ray)
        {
            Vector3 centre = transform.position, extent = Extent();
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { centre.x - extent.x / 2, centre.y - extent.y / 2, centre.z - extent.z / 2 };
            float[] hi = { centre.x + extent.x / 2, centre.y + extent.y / 2, centre.z + extent.z / 2 };
            float enter = float.MinValue, exit = float.MaxValue;
            for (int axis = 0; axis < 3; axis++)
            {
                if (d[axis] == 0)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis]) return -1;
                    continue;
                }
                float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit ? enter : -1;
        }
    }

    public class Renderer : Component { }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Sprite : Object
    {
        internal readonly float width, height;

        public Sprite(string name, float width = 1, float height = 1)
        {
            this.name = name;
            this.width = width;
            this.height = height;
        }

        // A PNG's width and height stand big-endian at bytes 16 and 20; a hundred pixels make one unit.
        internal static Sprite FromPng(string file)
        {
            byte[] head = new byte[24];
            using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(head);
            int Read(int at) => head[at] << 24 | head[at + 1] << 16 | head[at + 2] << 8 | head[at + 3];
            return new Sprite(Path.GetFileNameWithoutExtension(file), Read(16) / 100f, Read(20) / 100f);
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; }

        internal override void Added()
        {
            if (GetComponent<MeshRenderer>() is null) gameObject.AddComponent<MeshRenderer>();
        }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        private Dictionary<int, (List<StateMachineBehaviour> behaviours, float length)> states = new Dictionary<int, (List<StateMachineBehaviour>, float)>();
        private int? playing;
        private float played;

        public float speed { get; set; } = 1;

        // Host call: the engine's controller asset is replaced by states that one value of the int parameter selects.
        public void AddState(int value, StateMachineBehaviour behaviour, float length = 1)
        {
            if (!states.ContainsKey(value)) states[value] = (new List<StateMachineBehaviour>(), length);
            states[value].behaviours.Add(behaviour);
        }

        /// <summary>
        /// The name is ignored and the value selects a state outright, unlike Unity, where a named
        /// parameter feeds the controller's transitions. A value with no state, or the state
        /// already playing, changes nothing.
        /// </summary>
        public void SetInteger(string name, int value)
        {
            if (!states.ContainsKey(value) || playing == value) return;
            if (playing.HasValue) Exit();
            playing = value;
            played = 0;
        }

        internal void Advance(float seconds)
        {
            if (!playing.HasValue) return;
            played += seconds * speed;
            // A state ends once its length has played and then runs its behaviours' OnStateExit,
            // where Unity calls OnStateExit when a transition leaves the state.
            if (played >= states[playing.Value].length) Exit();
        }

        private void Exit()
        {
            List<StateMachineBehaviour> behaviours = states[playing.Value].behaviours;
            playing = null;
            foreach (StateMachineBehaviour behaviour in behaviours) Host.Run(() => behaviour.OnStateExit(this, new AnimatorStateInfo(), 0));
        }

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Animator)base.CopyTo(owner);
            copy.playing = null;
            return copy;
        }
    }
}
