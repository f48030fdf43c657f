// Stand-in for the Unity engine, which no registry serves here. It is not the engine: it holds
// only the members that src/choseMapScript.cs calls, and what a host (the example, the tests)
// sets and reads: the screen size, the click of the next OnGUI pass, what a pass drew, the level
// asked for, the clips played, the names of styles, textures and clips, and PlayerPrefs.DeleteAll.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class Component : Object {
		public Transform transform = new Transform();
	}

	public class Transform {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		public AudioSource audio;
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}

	public class GUIText : Component {
		public Vector2 pixelOffset;
		public int fontSize;
		public string text;
	}

	public class GUIStyle {
		public string name;
	}

	public class GUISkin : Object {}
	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}

	public class AudioSource : Component {
		/// <summary>The clips played, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			played.Add(clip);
		}
	}

	public struct Vector2 {
		public static readonly Vector2 zero = new Vector2(0, 0);
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion { w = 1 };
		public float x, y, z, w;
	}

	/// <summary>A TRS matrix; its bottom row is always 0 0 0 1, so it is not stored.</summary>
	public struct Matrix4x4 {
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23;

		/// <summary>Translation times rotation times scale.</summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z, xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z;
			float wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
			return new Matrix4x4 {
				m00 = (1 - 2 * (yy + zz)) * s.x, m01 = 2 * (xy - wz) * s.y, m02 = 2 * (xz + wy) * s.z, m03 = pos.x,
				m10 = 2 * (xy + wz) * s.x, m11 = (1 - 2 * (xx + zz)) * s.y, m12 = 2 * (yz - wx) * s.z, m13 = pos.y,
				m20 = 2 * (xz - wy) * s.x, m21 = 2 * (yz + wx) * s.y, m22 = (1 - 2 * (xx + yy)) * s.z, m23 = pos.z,
			};
		}

		public Vector3 MultiplyPoint3x4(Vector3 p) {
			return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03,
				m10 * p.x + m11 * p.y + m12 * p.z + m13,
				m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() {
			return $"({x}, {y}, {width}, {height})";
		}
	}

	public static class Screen {
		public static int width, height;
	}

	/// <summary>Ints kept in memory; a missing key reads 0.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static bool HasKey(string key) {
			return ints.ContainsKey(key);
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Application {
		/// <summary>The level last asked for, or null.</summary>
		public static string levelAsked;

		public static void LoadLevel(string name) {
			levelAsked = name;
		}
	}

	/// <summary>One thing a GUI call drew: button, label or texture; the style's or texture's name
	/// or the label's text; its rect in screen pixels from the top left.</summary>
	public record Drawn(string kind, string name, Rect rect);

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		/// <summary>The click of this pass in screen pixels from the top left, or null. The first
		/// button that it hits uses it up, as the engine uses up the event.</summary>
		public static Vector2? click;
		public static readonly List<Drawn> drawn = new List<Drawn>();

		public static bool Button(Rect position, string text, GUIStyle style) {
			Rect onScreen = Draw("button", style.name, position);
			if(click == null || !onScreen.Contains(click.Value)) {
				return false;
			}
			click = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("label", text, position);
		}

		public static void DrawTexture(Rect position, Texture image) {
			Draw("texture", image.name, position);
		}

		static Rect Draw(string kind, string name, Rect position) {
			Vector3 from = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 to = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
			Rect onScreen = new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
			drawn.Add(new Drawn(kind, name, onScreen));
			return onScreen;
		}
	}
}
