// Stand-in for the engine's value types and static services that the scripts call: Vector3,
// Matrix4x4, Color, Random, Debug, Input and KeyCode, PlayerPrefs (kept in memory), Application
// (a desktop platform; OpenURL prints the address, Quit tells the driver to stop),
// WaitForSeconds (virtual time), Gizmos (draws nothing) and SerializeField.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Matrix4x4
    {
        readonly N.Matrix4x4 m;

        public Matrix4x4(N.Matrix4x4 m) { this.m = m; }

        /// <summary>Turns and scales a direction; position plays no part.</summary>
        public Vector3 MultiplyVector(Vector3 v)
        {
            var r = N.Vector3.TransformNormal(new N.Vector3(v.x, v.y, v.z), m);
            return new Vector3(r.X, r.Y, r.Z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>Ints: the upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// The float bound is reached only as a limit in this stub, since NextDouble stays below 1;
        /// Unity's float Range includes the maximum.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// This stub only prints the message with an "error: " prefix; Unity records an error entry
        /// in its log.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public enum KeyCode { Escape = 27, A = 97 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.KeysDown.Contains(key);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.QuitRequested = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
