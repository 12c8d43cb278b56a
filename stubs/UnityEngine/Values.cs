// Stand-in for the engine's value types (Vector2, Vector3, Rect, Mathf): plain math, no engine.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float _x, float _y)
        {
            x = _x;
            y = _y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
        public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
        public static bool operator ==(Vector2 _a, Vector2 _b) { return (_a - _b).magnitude < 1e-5f; }
        public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
        public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
        public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
        public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
        public static Vector3 operator *(Vector3 _a, float _f) { return new Vector3(_a.x * _f, _a.y * _f, _a.z * _f); }
        public static Vector3 operator /(Vector3 _a, float _f) { return new Vector3(_a.x / _f, _a.y / _f, _a.z / _f); }
        public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }

        public static float Distance(Vector3 _a, Vector3 _b)
        {
            return (_a - _b).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 _current, Vector3 _target, float _maxDistance)
        {
            Vector3 delta = _target - _current;
            float dist = delta.magnitude;
            if (dist <= _maxDistance || dist == 0f)
            {
                return _target;
            }
            return _current + delta / dist * _maxDistance;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float _x, float _y, float _width, float _height)
        {
            x = _x;
            y = _y;
            width = _width;
            height = _height;
        }
    }

    public static class Mathf
    {
        public static int Clamp(int _value, int _min, int _max)
        {
            return _value < _min ? _min : (_value > _max ? _max : _value);
        }

        public static float Clamp(float _value, float _min, float _max)
        {
            return _value < _min ? _min : (_value > _max ? _max : _value);
        }

        public static float Clamp01(float _value)
        {
            return Clamp(_value, 0f, 1f);
        }
    }
}
