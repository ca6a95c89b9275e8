// Stands in for Unity's engine: values, assets and the components that keep what they are given.
// There is no renderer, physics or sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 one => new Vector2(1, 1);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

        public override string ToString() => $"({x}, {y}, {z})";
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

        public static Color white => new Color(1, 1, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color magenta => new Color(1, 0, 1, 1);

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers it was set, in order.</summary>
        public readonly List<string> triggers = new List<string>();

        /// <summary>
        /// In this stub this only records the name; Unity's Animator sets the trigger parameter on
        /// its controller and keeps no such list.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public enum ForceMode
    {
        Impulse = 1
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        /// <summary>The sum of the impulses it was given, with a mass of 1.</summary>
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Adds the force to velocity for every mode, as if the mass were 1; Unity's Rigidbody
        /// divides an impulse by the mass and handles each mode differently.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity = new Vector3(velocity.x + force.x, velocity.y + force.y, velocity.z + force.z);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
