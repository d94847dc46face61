// Stand-in for the Unity engine, not Unity: the value types and static services that the scripts in
// src/ call (vectors, colour, time, random, input, screen, PlayerPrefs, Application, Debug).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => "(" + x + ", " + y + ")";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    /// <summary>Holds a rotation as Euler angles in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Plain writable fields that this stub never advances, unlike Unity, where the engine
        /// updates these each frame and scripts can only read them.
        /// </summary>
        public static float deltaTime, unscaledDeltaTime, time;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        /// <summary>From min up to but not including max.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        /// <summary>From min up to and including max.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(0, 16777217) / 16777216f;
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.x * v.x + v.y * v.y + v.z * v.z <= 1) return v;
                }
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message.ToString()); }
        public static void LogError(object message) { Engine.Output("Error: " + message); }
    }

    /// <summary>
    /// Only two keys exist in this stub, while Unity's KeyCode has a member for every key and mouse
    /// button.
    /// </summary>
    public enum KeyCode { Space, Mouse0 }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 in this stub whatever the window, while Unity reports the actual
        /// screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
            Engine.Output("Application.Quit");
        }
    }

    /// <summary>Kept in a plain text file, one "key, type, value" line each, written by Save.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, object> values;

        /// <summary>The file, in the working directory unless the host or a test points elsewhere.</summary>
        public static string path
        {
            get => file ?? Path.GetFullPath("PlayerPrefs.txt");
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                    values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => Values().TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) { Values()[key] = value; }
        public static void SetString(string key, string value) { Values()[key] = value ?? ""; }
        public static void DeleteKey(string key) { Values().Remove(key); }
        public static void DeleteAll() { Values().Clear(); }
        public static void Save()
        {
            File.WriteAllLines(path, Values().Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    /// <summary>
    /// Both attribute constructors here discard their arguments, while Unity's HeaderAttribute
    /// keeps the header and RangeAttribute keeps min and max in public fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
