// Stand-in for Unity's object model: objects, game objects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	/// <summary>A destroyed object compares equal to null and converts to false, as in Unity.</summary>
	public class Object
	{
		static int ultimoId;
		[NonSerialized] readonly int id = ++ultimoId;
		[NonSerialized] internal bool destruido;
		[NonSerialized] string nombre;

		public virtual string name { get => nombre; set => nombre = value; }
		public int GetInstanceID () => id;

		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destruido;
		public static bool operator == (Object a, Object b) => a ? ReferenceEquals (a, b) : !b;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => o is Object b ? this == b : o == null && !this;
		public override int GetHashCode () => id;
		public override string ToString () => name;

		/// <summary>
		/// Casts to GameObject, so a component passed in throws here, unlike Unity, which clones
		/// its game object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate ((GameObject)original, position, rotation);
		public static void Destroy (Object o) => Engine.Destroy (o);
		public static T[] FindObjectsOfType<T> () where T : Object => Engine.Activos<T> ().ToArray ();
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> componentes = new List<Component> ();
		public bool activeSelf { get; internal set; } = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		/// <summary>A RectTransform among the types takes the place of the Transform.</summary>
		public GameObject (string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			Engine.objetos.Add (this);
			transform = (Transform)Engine.Agregar (this, components.Contains (typeof (RectTransform)) ? typeof (RectTransform) : typeof (Transform));
			foreach (Type t in components.Where (t => t != typeof (RectTransform)))
				Engine.Agregar (this, t);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (activeSelf != value) {
				activeSelf = value;
				Engine.ActividadCambiada (this);
			}
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in componentes)
				if (c is T t)
					return t;
			return default (T);
		}

		public Component GetComponent (Type type) => componentes.FirstOrDefault (type.IsInstanceOfType);

		public T AddComponent<T> () where T : Component => (T)Engine.Agregar (this, typeof (T));

		/// <summary>
		/// An unknown tag just gives null here, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Activos<GameObject> ().Where (g => g.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		[field: NonSerialized] public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool despierto, iniciado;
		public void StartCoroutine (IEnumerator routine) => Engine.IniciarRutina (this, routine);
	}

	/// <summary>Local position, z rotation and scale under a parent; children keep their order.</summary>
	public class Transform : Component
	{
		[NonSerialized] Transform padre;
		[NonSerialized] internal readonly List<Transform> hijos = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal Quaternion rotacionLocal = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent {
			get => padre;
			// Keeps world position and rotation but not scale: localScale is left as is, unlike
			// Unity, which keeps world scale too.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				padre?.hijos.Remove (this);
				padre = value;
				padre?.hijos.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => padre == null ? this : padre.root;
		public Transform GetChild (int index) => hijos [index];
		/// <summary>
		/// Looks only at direct children by exact name, unlike Unity, which also follows
		/// slash-separated paths.
		/// </summary>
		public Transform FindChild (string name) => hijos.Find (h => h.name == name);

		internal Vector3 EscalaGlobal => padre == null ? localScale : Vector3.Scale (padre.EscalaGlobal, localScale);

		public Vector3 position {
			get => padre == null ? localPosition : padre.position + padre.rotation * Vector3.Scale (padre.EscalaGlobal, localPosition);
			set {
				if (padre == null) {
					localPosition = value;
				} else {
					Vector3 e = padre.EscalaGlobal, v = new Quaternion (-padre.rotation.z) * (value - padre.position);
					localPosition = new Vector3 (v.x / e.x, v.y / e.y, v.z / e.z);
				}
			}
		}

		public Quaternion rotation {
			get => padre == null ? rotacionLocal : padre.rotation * rotacionLocal;
			set => rotacionLocal = new Quaternion (value.z - (padre == null ? 0 : padre.rotation.z));
		}

		/// <summary>
		/// Only z turns here; x and y are ignored, unlike Unity.
		/// </summary>
		public void Rotate (float x, float y, float z) => rotacionLocal = new Quaternion (rotacionLocal.z + z);
		public void Rotate (Vector3 eulers) => Rotate (eulers.x, eulers.y, eulers.z);

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation) => position += rotation * translation;
	}

	public class RectTransform : Transform { }
}
