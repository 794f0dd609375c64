// Stand-in for Unity's built-in components, input, prefs and resources. Rendering and sound are not
// rebuilt: renderers, animators and audio sources only hold the values the game sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2 (1, 1);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		[NonSerialized] Material propio;
		/// <summary>Each renderer gets its own material on first use, as in Unity.</summary>
		public Material material => propio ?? (propio = new Material ());
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] puntos = new Vector3[2];
		internal Color colorInicio = Color.white, colorFin = Color.white;
		public void SetPosition (int index, Vector3 position) => puntos [index] = position;
		public void SetColors (Color start, Color end)
		{
			colorInicio = start;
			colorFin = end;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, bool> valores;
		public void SetBool (string name, bool value) => (valores ?? (valores = new Dictionary<string, bool> ())) [name] = value;
		public bool GetBool (string name) => valores != null && valores.TryGetValue (name, out bool v) && v;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	/// <summary>The view spans a fixed screen of Ancho x Alto pixels.</summary>
	public class Camera : Behaviour
	{
		const float Ancho = 1280, Alto = 720;
		public bool orthographic = true;
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float u = orthographicSize / (Alto / 2);
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Ancho / 2) * u, c.y + (p.y - Alto / 2) * u, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float u = orthographicSize / (Alto / 2);
			Vector3 c = transform.position;
			return new Vector3 (Ancho / 2 + (p.x - c.x) / u, Alto / 2 + (p.y - c.y) / u, p.z - c.z);
		}
	}

	public class Collider2D : Behaviour
	{
		internal virtual float Radio => 0;
	}

	/// <summary>A circle about the transform's position, its radius scaled by the larger world scale.</summary>
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Radio => radius * Math.Max (Math.Abs (transform.EscalaGlobal.x), Math.Abs (transform.EscalaGlobal.y));
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform => collider ? collider.transform : null;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction this is a point query: the smallest collider holding the point.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D { collider = Engine.EnPunto (origin) };
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
	}

	/// <summary>The host sets the mouse, the wheel and the touches; button edges are worked out each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static float scrollWheel;
		public static Touch[] touches = new Touch[0];
		static bool antes, abajo, arriba;

		internal static void NuevoMarco ()
		{
			abajo = mouseHeld && !antes;
			arriba = !mouseHeld && antes;
			antes = mouseHeld;
		}

		public static bool GetMouseButton (int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown (int button) => button == 0 && abajo;
		public static bool GetMouseButtonUp (int button) => button == 0 && arriba;
		public static float GetAxis (string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0;
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches [index];
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> valores = new Dictionary<string, int> ();
		public static int GetInt (string key) => valores.TryGetValue (key, out int v) ? v : 0;
		public static void SetInt (string key, int value) => valores [key] = value;
		public static void DeleteAll () => valores.Clear ();
	}

	/// <summary>The art and music are not in these sources: each load gives a blank asset named after its path.</summary>
	public static class Resources
	{
		public static T Load<T> (string path) where T : Object, new() => new T { name = path };
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	/// <summary>
	/// Stand-in for Android's Java bridge. There is no Java VM here: the object is the .NET class of
	/// the given full name, and Call invokes its method of the same name.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly object objeto;

		public AndroidJavaObject (string className, params object[] args)
		{
			Type tipo = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).First (t => t != null);
			objeto = Activator.CreateInstance (tipo, args);
		}

		public void Call (string methodName, params object[] args) => Invocar (methodName, args);
		public T Call<T> (string methodName, params object[] args) => (T)Invocar (methodName, args);
		object Invocar (string metodo, object[] args) => objeto.GetType ().GetMethod (metodo).Invoke (objeto, args);
	}
}
