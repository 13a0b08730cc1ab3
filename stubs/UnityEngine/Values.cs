// Stand-in for the Unity engine (UnityEngine): the value types and static services that the scripts,
// the example and the tests call, and no more. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
	}

	public static class Mathf {
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random {
		static System.Random generator = new System.Random();
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static float value { get { return (float)generator.NextDouble(); } }
	}

	public static class Time {
		/// <summary>
		/// deltaTime is fixed at 0.02, whereas Unity's varies from frame to frame.
		/// </summary>
		public static float deltaTime = 0.02f, time;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow, UpArrow }

	public static class Input {
		// What the host holds down.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static float GetAxis(string axis) {
			if (axis == "Vertical") { return GetKey(KeyCode.UpArrow) ? 1 : 0; }
			// Axes jump straight to -1, 0 or 1 without Unity's smoothing, and Vertical reads only
			// the up arrow.
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}
	}

	public static class Application {
		// Read by the host, which then stops playing frames.
		public static bool quit;
		public static void Quit() { quit = true; }
		public static void LoadLevel(string name) { Engine.pending = name; }
	}

	public class Material {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { return offsets[name]; }
	}
}
