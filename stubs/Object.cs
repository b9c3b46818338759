// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: the scene's
// objects, their components and scripts, only as far as the project's code calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name = "";
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		/// <summary>
		/// Only a GameObject is taken out when the frame ends; a component given here stays in
		/// place, unlike Unity, which destroys components too.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.destroys.Add (obj);
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.objects.Find (go => go.activeInHierarchy && go.GetComponent<T> ())?.GetComponent<T> ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// enabled scripts, which this stub never calls.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T)
					return (T)component;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (go => go.tag == tag && go.activeInHierarchy);
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		/// <summary>
		/// A message that no script takes passes silently in this stub; Unity logs an error unless
		/// told that no receiver is required.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Call (methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T found = gameObject.activeInHierarchy ? GetComponent<T> () : null;
			foreach (Transform child in transform) {
				if (!found)
					found = child.GetComponentInChildren<T> ();
			}
			return found;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			if (Method (methodName) == null)
				Debug.Log ("Trying to Invoke method: " + GetType ().Name + "." + methodName + " couldn't be called.");
			else
				Engine.invokes.Add (new Engine.Invocation { behaviour = this, methodName = methodName, time = Engine.time + time });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		MethodInfo Method (string methodName)
		{
			return GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal void Call (string methodName, object value)
		{
			MethodInfo method = Method (methodName);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new object[] { value }, null);
		}
	}

	public class Transform : Component, IEnumerable {
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent { get; private set; }

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform parent)
		{
			if (this.parent)
				this.parent.children.Remove (this);
			this.parent = parent;
			if (parent)
				parent.children.Add (this);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.GetEnumerator ();
		}

		public void Translate (Vector3 translation)
		{
			position += Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z) * translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3 (Mathf.Repeat (eulerAngles.x + xAngle, 360), Mathf.Repeat (eulerAngles.y + yAngle, 360), Mathf.Repeat (eulerAngles.z + zAngle, 360));
		}

		public void LookAt (Transform target)
		{
			Vector3 to = target.position - position;
			float pitch = -MathF.Atan2 (to.y, MathF.Sqrt (to.x * to.x + to.z * to.z)) * 180 / MathF.PI;
			eulerAngles = new Vector3 (Mathf.Repeat (pitch, 360), Mathf.Repeat (MathF.Atan2 (to.x, to.z) * 180 / MathF.PI, 360), 0);
		}
	}
}
