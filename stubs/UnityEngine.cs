// Stand-in for the Unity engine, written from what src/ calls (not Unity's code): objects,
// components, messages, coroutines, a placeholder Animator and a minimal physics. Engine, at the
// end, is the host's side of it, which Unity's API does not have: it runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                behaviour.Send("Awake");
                if (activeSelf)
                {
                    behaviour.Send("OnEnable");
                }
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                activeSelf = value;
                Message(value ? "OnEnable" : "OnDisable");
            }
        }

        // Only active objects are found, as in Unity.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

        // Sends the message to every behaviour of this object.
        internal void Message(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send(message, args);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Unity finds its messages by name, private ones too, and skips those a script lacks.
        internal object Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Send(methodName));

        public Coroutine StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Send(methodName, value));
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal bool done;
        Stack<IEnumerator> routines = new Stack<IEnumerator>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            routines.Push(routine);
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds waits on simulated time and an
        // IEnumerator runs nested before the one that yielded it goes on.
        internal void Resume()
        {
            while (routines.Count > 0)
            {
                IEnumerator routine = routines.Peek();
                if (!routine.MoveNext())
                {
                    routines.Pop();
                }
                else if (routine.Current is IEnumerator nested)
                {
                    routines.Push(nested);
                }
                else
                {
                    if (routine.Current is WaitForSeconds wait)
                    {
                        resumeAt = Time.time + wait.seconds;
                    }
                    return;
                }
            }
            done = true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 Normalize(Vector3 value) => value.magnitude > 1e-5f ? value / value.magnitude : zero;

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        // In degrees, from 0 to 180; 0 when either vector is zero.
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.magnitude * to.magnitude;
            if (lengths < 1e-10f)
            {
                return 0;
            }
            float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / lengths;
            return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Rotates the vector: v + 2w(u x v) + 2u x (u x v), with u the vector part.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        // The upper bound is exclusive for integers.
        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 point;
                do
                {
                    point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                } while (point.magnitude > 1);
                return point;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    // A fixed screen of 800 by 480 pixels, x from the left, y from the bottom.
    public static class Screen
    {
        public static int width => 800;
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
        // The level last asked for; the host loads it.
        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    public class AnimationClip
    {
    }

    public enum AvatarIKGoal
    {
        LeftHand,
        RightHand,
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    // No art here: every state is a placeholder clip of 1 s, so normalizedTime is the seconds since
    // the state began. state is the host's view of what plays, not a member of Unity's Animator.
    public class Animator : Component
    {
        public string state { get; private set; }
        internal float time;
        Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();

        // Playing the state that already plays goes on with its clock.
        public void Play(string stateName)
        {
            if (stateName != state)
            {
                state = stateName;
                time = 0;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = time };

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition)
        {
            ikPositions[goal] = goalPosition;
        }

        public void SetIKPositionWeight(AvatarIKGoal goal, float value)
        {
            ikWeights[goal] = value;
        }
    }

    public class AudioClip
    {
    }

    // No sound here: Play does nothing.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        internal HashSet<Collider> touching = new HashSet<Collider>();
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min => center - size / 2;
        public Vector3 max => center + size / 2;

        public bool Contains(Vector3 point) => point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y && point.z >= min.z && point.z <= max.z;
    }

    // Colliders are boxes aligned with the axes; rotation and scale are not applied.
    public abstract class Collider : Component
    {
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds => new Bounds(transform.position + center, size);
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;

        public override Bounds bounds => new Bounds(transform.position + center, new Vector3(radius * 2, height, radius * 2));

        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public class Collision
    {
        internal Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // Moves each rigidbody along its exact path under gravity for the step, and sends
        // OnCollisionEnter to its object when its position enters a collider. No bounce.
        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Engine.Components<Rigidbody>())
            {
                Vector3 acceleration = body.useGravity ? gravity : Vector3.zero;
                body.transform.position += body.velocity * deltaTime + acceleration * (deltaTime * deltaTime / 2);
                body.velocity += acceleration * deltaTime;
                foreach (Collider collider in Engine.Components<Collider>())
                {
                    if (collider.gameObject == body.gameObject || !body.gameObject.activeSelf)
                    {
                        continue;
                    }
                    if (!collider.bounds.Contains(body.transform.position))
                    {
                        body.touching.Remove(collider);
                    }
                    else if (body.touching.Add(collider))
                    {
                        body.gameObject.Message("OnCollisionEnter", new Collision(collider.gameObject));
                    }
                }
            }
        }
    }

    // The host's side of the engine: the scene's objects, one frame, and the unload of a level.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();

        internal static List<T> Components<T>() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

        // One frame: Start for new behaviours (a Start that is an IEnumerator runs as a coroutine),
        // physics, Update, the coroutines whose wait is over, then the Animators and OnAnimatorIK.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                if (behaviour.Send("Start") is IEnumerator routine)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            Physics.Step(deltaTime);
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.started))
            {
                behaviour.Send("Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.owner.gameObject.activeSelf && Time.time >= coroutine.resumeAt)
                {
                    coroutine.Resume();
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Animator animator in Components<Animator>())
            {
                animator.time += deltaTime;
                animator.gameObject.Message("OnAnimatorIK", 0);
            }
        }

        // Destroys every object of the scene, as a level change does.
        public static void Unload()
        {
            foreach (GameObject gameObject in objects.ToList())
            {
                if (gameObject.activeSelf)
                {
                    gameObject.Message("OnDisable");
                }
                gameObject.Message("OnDestroy");
            }
            objects.Clear();
            coroutines.Clear();
        }
    }
}
