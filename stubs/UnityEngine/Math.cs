// Stand-in for the Unity engine: vectors, angles and the small maths the scripts call. It is not
// Unity's code. In 2D only the z angle of a rotation matters.
using System;

namespace UnityEngine {

public struct Vector2 {
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3 {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 down => new Vector3(0, -1, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Quaternion {
    internal float fAngle;

    public static Quaternion identity => new Quaternion();

    public static Quaternion Euler(Vector3 euler) => new Quaternion { fAngle = euler.z };

    /// <summary>
    /// The z angle in degrees, from 0 up to 360.
    /// </summary>
    public Vector3 eulerAngles => new Vector3(0, 0, (fAngle % 360 + 360) % 360);
}

public struct Color {
    public float r;
    public float g;
    public float b;
    public float a;

    public static Color red => new Color { r = 1, a = 1 };
}

public static class Mathf {
    public static float Abs(float f) => Math.Abs(f);

    public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
}

public static class Random {
    static System.Random rnd = new System.Random();

    /// <summary>
    /// The upper bound is excluded.
    /// </summary>
    public static int Range(int min, int max) => rnd.Next(min, max);
}
}
