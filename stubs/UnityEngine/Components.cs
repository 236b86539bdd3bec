// A stand-in for the Unity engine: the components that the scripts use. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;

        internal bool Touches(BoxCollider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("Som: " + gameObject.name);
    }

    public class Sprite : Object
    {
    }

    public class HeaderAttribute : Attribute
    {
        public string header;

        public HeaderAttribute(string header) => this.header = header;
    }

    public struct AnimatorStateInfo
    {
        internal string name;

        public bool IsName(string name) => this.name == name;
    }

    // Stands in for a controller asset: the states and the triggers between them are set up by the scene.
    public class Animator : Behaviour
    {
        public float speed = 1;
        public string state;
        float time;
        Vector3 heldFrom;
        readonly List<(string name, float length, string next, Transform held, Vector3 at)> states = new();
        readonly List<(string from, string trigger, string to)> moves = new();

        // A state that moves to next when length has played, holding held at the local position at meanwhile.
        public Animator State(string name, float length = 0, string next = null, Transform held = null, Vector3 at = default)
        {
            states.Add((name, length, next, held, at));
            state ??= name;
            return this;
        }

        // A trigger that moves from a state (from any state when from is null) to another.
        public Animator Move(string trigger, string to, string from = null)
        {
            moves.Add((from, trigger, to));
            return this;
        }

        public void SetTrigger(string name)
        {
            var move = moves.FirstOrDefault(m => m.trigger == name && (m.from ?? state) == state && m.to != state);
            if (move.to != null)
            {
                Enter(move.to);
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { name = state };

        internal void Advance(float deltaTime)
        {
            time += deltaTime * speed;
            var current = states.First(s => s.name == state);
            if (current.next != null && time >= current.length)
            {
                Enter(current.next);
            }
        }

        void Enter(string name)
        {
            var current = states.First(s => s.name == state);
            var next = states.First(s => s.name == name);
            if (current.held != null)
            {
                current.held.local = heldFrom;
            }
            if (next.held != null)
            {
                heldFrom = next.held.local;
                next.held.local = next.at;
            }
            state = name;
            time = 0;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityStandardAssets.ImageEffects
{
    // The colour effect of the game-over screen; it draws nothing.
    public class ColorCorrectionCurves : UnityEngine.MonoBehaviour
    {
    }
}
