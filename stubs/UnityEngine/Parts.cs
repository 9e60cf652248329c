// Stand-in for the engine's scene parts that the scripts call: Rigidbody (a damped step, no
// collisions), Animator (a trigger runs, on a later frame, the animation event that the scene bound
// to it), AudioSource and AudioClip (a source plays only while enabled and prints the clip it
// plays), Sprite (a blank placeholder with a name) and SpriteRenderer.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        const float Damping = 0.9f, Rest = 0.05f;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public void AddForce(float x, float y, float z) => velocity = velocity + new Vector3(x, y, z) * Engine.FrameTime;
        public void AddTorque(Vector3 torque) => angularVelocity = angularVelocity + torque * Engine.FrameTime;

        internal bool Moving => !isKinematic && (velocity.magnitude > 0 || angularVelocity.magnitude > 0);

        /// <summary>Moves and turns the body, then damps both speeds until they are exactly zero.</summary>
        internal void Step(float dt)
        {
            if (isKinematic) return;
            transform.position = transform.position + velocity * dt;
            float angle = angularVelocity.magnitude * dt;
            if (angle > 0)
            {
                var axis = N.Vector3.Normalize(new N.Vector3(angularVelocity.x, angularVelocity.y, angularVelocity.z));
                transform.rotation = N.Quaternion.Normalize(N.Quaternion.Concatenate(transform.rotation, N.Quaternion.CreateFromAxisAngle(axis, angle)));
            }
            velocity = velocity.magnitude < Rest ? Vector3.zero : velocity * Damping;
            angularVelocity = angularVelocity.magnitude < Rest ? Vector3.zero : angularVelocity * Damping;
        }
    }

    public class Animator : Behaviour
    {
        readonly List<(string trigger, int frame)> triggers = new List<(string, int)>();
        readonly Dictionary<string, string> events = new Dictionary<string, string>();

        public void SetTrigger(string name) => triggers.Add((name, Engine.Frame));

        /// <summary>Binds a trigger to the event its clip fires: a method of that name on this
        /// object's components (the stand-in's own, for the scene builder).</summary>
        public void Bind(string trigger, string method) => events[trigger] = method;

        internal bool Waiting => triggers.Count > 0 && Engine.Live(this);

        internal void Tick()
        {
            var due = triggers.Where(t => t.frame < Engine.Frame).ToList();
            triggers.RemoveAll(t => t.frame < Engine.Frame);
            foreach (var (trigger, _) in due)
                if (events.TryGetValue(trigger, out var method))
                    foreach (var c in gameObject.components.ToList()) Engine.Send(c, method);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip;
        public float volume = 1;

        public bool isPlaying => playing && enabled;

        public void Play()
        {
            if (!enabled) return;
            playing = true;
            Console.WriteLine("sound " + clip);
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
