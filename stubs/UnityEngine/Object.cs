// Stand-in for the Unity engine: the base of every engine object, game objects and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// ToString here gives only the name, while Unity adds the type in brackets after it.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.Where (g => g.activeSelf).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public IEnumerable<Component> GetComponents ()
		{
			return components.ToArray ();
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		/// <summary>
		/// Adds what [RequireComponent] asks for first, gives public array fields an empty array as
		/// the serialiser does, then wakes the component when the object is active.
		/// </summary>
		public Component AddComponent (Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				foreach (RequireComponent require in t.GetCustomAttributes (typeof(RequireComponent), false))
				{
					foreach (Type required in require.types)
					{
						if (GetComponent (required) == null)
						{
							AddComponent (required);
						}
					}
				}
			}
			Component component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			foreach (var field in type.GetFields ().Where (f => f.FieldType.IsArray && f.GetValue (component) == null))
			{
				field.SetValue (component, Array.CreateInstance (field.FieldType.GetElementType (), 0));
			}
			components.Add (component);
			if (activeSelf)
			{
				component.Wake ();
			}
			return component;
		}

		public void SetActive (bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			activeSelf = value;
			foreach (Component component in components.ToArray ())
			{
				if (value)
				{
					component.Wake ();
				}
				else
				{
					component.Sleep ();
				}
			}
		}

		/// <summary>
		/// A name containing '/' is matched as a whole name here, not read as a hierarchy path as
		/// Unity does.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.activeSelf && g.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, while Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (g => g.activeSelf && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.Where (g => g.activeSelf && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awake;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		internal virtual void Wake ()
		{
			if (!awake)
			{
				awake = true;
				Engine.Send (this, "Awake");
			}
		}

		internal virtual void Sleep ()
		{
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				if (awake && gameObject.activeSelf)
				{
					Engine.Send (this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal override void Wake ()
		{
			base.Wake ();
			if (enabled)
			{
				Engine.Send (this, "OnEnable");
			}
		}

		internal override void Sleep ()
		{
			if (enabled)
			{
				Engine.Send (this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();

		public Coroutine StartCoroutine (System.Collections.IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine (routine);
			if (coroutine.Step ())
			{
				coroutines.Add (coroutine);
			}
			return coroutine;
		}

		internal override void Sleep ()
		{
			base.Sleep ();
			coroutines.Clear ();
		}
	}

	public class Coroutine
	{
		readonly System.Collections.IEnumerator routine;
		double resumeAt;
		int yieldedFrame;

		internal Coroutine (System.Collections.IEnumerator routine)
		{
			this.routine = routine;
		}

		/// <summary>Runs to the next yield; false once the routine has ended.</summary>
		internal bool Step ()
		{
			if (!routine.MoveNext ())
			{
				return false;
			}
			WaitForSeconds seconds = routine.Current as WaitForSeconds;
			resumeAt = Engine.time + (seconds != null ? seconds.seconds : 0f);
			yieldedFrame = Engine.frame;
			return true;
		}

		/// <summary>Called once a frame; false once the routine has ended.</summary>
		internal bool Tick ()
		{
			if (Engine.frame == yieldedFrame || Engine.time < resumeAt - 1e-6)
			{
				return true;
			}
			return Step ();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
