// Stand-in for the Unity engine's built-in components and assets, which is not on these machines
// and is not rebuilt. Nothing is rendered, simulated or played: each holds what it was set to.
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
	}

	public class Light : Behaviour {
		public float intensity;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class AudioSource : Behaviour {
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
		}
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class Collider : Component {
	}

	public class Collision {
	}

	public sealed class AddComponentMenu : System.Attribute {
		public AddComponentMenu (string menuName)
		{
		}
	}

	/// <summary>
	/// The renderer is not here: what scripts ask to draw is written down in drawn.
	/// </summary>
	public static class Gizmos {
		public static Color color;
		public static readonly List<object[]> drawn = new List<object[]> ();

		public static void DrawLine (Vector3 from, Vector3 to)
		{
			drawn.Add (new object[] { "DrawLine", color, from, to });
		}

		public static void DrawWireSphere (Vector3 center, float radius)
		{
			drawn.Add (new object[] { "DrawWireSphere", color, center, radius });
		}
	}

	/// <summary>
	/// The phone is not here: the calls made through the Android bridge are written down in calls,
	/// and a static field reads as the name of that field.
	/// </summary>
	public class AndroidJavaObject {
		public static readonly List<string> calls = new List<string> ();
		protected readonly string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return default (T);
		}

		public void Call (string methodName, params object[] args)
		{
			calls.Add (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public override string ToString ()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T GetStatic<T> (string fieldName)
		{
			string field = className + "." + fieldName;
			return typeof (T) == typeof (string) ? (T)(object)field : (T)(object)new AndroidJavaObject (field);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
		public Sprite overrideSprite;
		public float fillAmount;
	}

	public class Text : Component {
		public string text;
	}

	public class Slider : Component {
		public float value;
	}
}
