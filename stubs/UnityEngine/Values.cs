// Stand-in for Unity's value types and static services (UnityEngine); not Unity's code. Vectors, colours and
// rects are plain values; Random is real; Time runs in the fixed frames of Engine.cs; Debug writes lines to
// standard output; Application.isEditor, Screen.dpi and Display.main.renderingHeight are the device's, set
// by the host (a player, not the editor, unless the host says so).
using System;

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

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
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

        public static Color operator *(Color c, float f) => new Color(c.r * f, c.g * f, c.b * f, c.a * f);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;

        /// <summary>Both bounds are included, in either order.</summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        internal static int frameCount;

        /// <summary>
        /// Every frame lasts exactly 1/60 second here. In Unity, deltaTime is the measured length
        /// of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static float time => frameCount * deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// This writes a prefixed line to standard output. Unity adds an error entry to its own
        /// log.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine("error: " + message);

        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }

    public static class Application
    {
        public static bool isEditor { get; set; }
    }

    public static class Screen
    {
        public static float dpi { get; set; }
    }

    public class Display
    {
        public static Display main { get; } = new Display();
        public int renderingHeight { get; set; }
    }

    public class AnimationEvent
    {
        public string stringParameter;
        public float floatParameter;
    }

    public class AnimationCurve
    {
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>
    /// The attribute does nothing here, and AddComponent ignores it. Unity adds the required
    /// component automatically.
    /// </summary>
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
