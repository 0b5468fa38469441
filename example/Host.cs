// The short host: it plays the engine's part for the scripts in src/. It builds objects from typed
// commands, wires their inspector fields as a scene would, runs frames, presses buttons, keys and
// touches, delivers triggers and collisions, and prints what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static readonly Type[] componentTypes = typeof(CarController).Assembly.GetTypes ()
		.Concat (typeof(GameObject).Assembly.GetTypes ())
		.Where (t => typeof(Component).IsAssignableFrom (t) && !t.IsAbstract).ToArray ();

	public static int Main (string[] args)
	{
		using (TextReader input = args.Length > 0 ? File.OpenText (args[0]) : Console.In)
		{
			string line;
			while ((line = input.ReadLine ()) != null)
			{
				if (line.Trim ().Length > 0 && !line.Trim ().StartsWith ("#"))
				{
					Console.WriteLine ("> " + line.Trim ());
					Run (line);
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Runs each command line; a wrong one is reported on one line and the rest go on. Returns how
	/// many were wrong.
	/// </summary>
	public static int Run (string lines)
	{
		int wrong = 0;
		foreach (string line in lines.Split ('\n').Select (l => l.Trim ()).Where (l => l.Length > 0 && !l.StartsWith ("#")))
		{
			try
			{
				Command (line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
			{
				Console.WriteLine ("? " + line + ": " + e.Message);
				wrong++;
			}
		}
		return wrong;
	}

	/// <summary>The scene's object of that name, active or not.</summary>
	public static GameObject Find (string name)
	{
		GameObject gameObject = Engine.Objects.FirstOrDefault (g => g.name == name);
		if (gameObject == null)
		{
			throw new KeyNotFoundException ("no object " + name);
		}
		return gameObject;
	}

	static void Command (string[] words)
	{
		string rest = string.Join (" ", words.Skip (2));
		switch (words[0])
		{
		case "object":
			Build (words[1], words.Skip (2));
			break;
		case "tag":
			Find (words[1]).tag = words[2];
			break;
		case "active":
			Find (words[1]).SetActive (bool.Parse (words[2]));
			break;
		case "set":
			Set (words[1], rest);
			break;
		case "pref":
			if (words[2].Contains ("."))
				PlayerPrefs.SetFloat (words[1], Number (words[2]));
			else
				PlayerPrefs.SetInt (words[1], int.Parse (words[2]));
			break;
		case "frames":
			Engine.Frames (int.Parse (words[1]), words.Length > 2 ? Number (words[2]) : 0.02f);
			break;
		case "click":
			Click (words[1]);
			break;
		case "key":
			if (words[1] == "down")
				Engine.KeyDown (words[2]);
			else
				Engine.KeyUp (words[2]);
			break;
		case "touch":
			Engine.Touch (Number (words[1]), Number (words[2]));
			break;
		case "trigger":
			Engine.Trigger (Phase (words[1], "enter", "stay", "exit"), Find (words[2]), Find (words[3]));
			break;
		case "collide":
			Engine.Collide (Phase (words[1], "enter", "exit"), Find (words[2]), Find (words[3]), Number (words[4]));
			break;
		case "show":
			if (words.Length > 1)
				Show (Find (words[1]));
			else
				ShowScene ();
			break;
		case "prefs":
			foreach (string pref in PlayerPrefs.List ())
				Console.WriteLine (pref);
			break;
		case "clear":
			Engine.Clear ();
			break;
		default:
			throw new ArgumentException ("unknown command");
		}
	}

	static string Phase (string phase, params string[] phases)
	{
		if (!phases.Contains (phase))
		{
			throw new ArgumentException ("no phase " + phase);
		}
		return phase;
	}

	/// <summary>
	/// An active object with these components. Each public engine reference left unassigned is
	/// wired to a new object named NAME.FIELD, before the components wake.
	/// </summary>
	static void Build (string name, IEnumerable<string> components)
	{
		if (Engine.Objects.Any (g => g.name == name))
		{
			throw new ArgumentException ("an object " + name + " is there already");
		}
		Type[] types = components.Select (ComponentType).ToArray ();
		GameObject gameObject = new GameObject (name);
		gameObject.SetActive (false);
		foreach (Type type in types)
		{
			if (gameObject.GetComponent (type) == null)
			{
				gameObject.AddComponent (type);
			}
		}
		foreach (Component component in gameObject.GetComponents ())
		{
			foreach (FieldInfo field in Fields (component.GetType ()))
			{
				if (field.GetValue (component) == null && !field.FieldType.IsArray && IsEngineReference (field.FieldType))
				{
					field.SetValue (component, New (field.FieldType, name + "." + field.Name));
				}
			}
		}
		gameObject.SetActive (true);
	}

	static Type ComponentType (string name)
	{
		Type type = componentTypes.FirstOrDefault (t => t.Name == name);
		if (type == null)
		{
			throw new ArgumentException ("no component " + name);
		}
		return type;
	}

	static bool IsEngineReference (Type type)
	{
		return typeof(UnityEngine.Object).IsAssignableFrom (type) && type.Assembly == typeof(GameObject).Assembly;
	}

	/// <summary>
	/// A new item for a field; fields of one name on several components share one object, as the
	/// controller and the tracker of an AI car share their target.
	/// </summary>
	static object New (Type type, string name)
	{
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom (type))
		{
			GameObject gameObject = Engine.Objects.FirstOrDefault (g => g.name == name) ?? new GameObject (name);
			return type == typeof(GameObject) ? gameObject : gameObject.GetComponent (type) ?? gameObject.AddComponent (type);
		}
		UnityEngine.Object item = (UnityEngine.Object)Activator.CreateInstance (type);
		item.name = name;
		return item;
	}

	static IEnumerable<FieldInfo> Fields (Type type)
	{
		return type.GetFields (BindingFlags.Public | BindingFlags.Instance);
	}

	static Component ComponentOf (string path, out string member)
	{
		int last = path.LastIndexOf ('.');
		int middle = last > 0 ? path.LastIndexOf ('.', last - 1) : -1;
		if (middle <= 0)
		{
			throw new ArgumentException ("write NAME.COMPONENT.MEMBER");
		}
		member = path.Substring (last + 1);
		string type = path.Substring (middle + 1, last - middle - 1);
		Component component = Find (path.Substring (0, middle)).GetComponents ().FirstOrDefault (c => c.GetType ().Name == type);
		if (component == null)
		{
			throw new ArgumentException ("no component " + type);
		}
		return component;
	}

	static void Set (string path, string value)
	{
		string member;
		Component component = ComponentOf (path, out member);
		FieldInfo field = component.GetType ().GetField (member, BindingFlags.Public | BindingFlags.Instance);
		PropertyInfo property = component.GetType ().GetProperty (member, BindingFlags.Public | BindingFlags.Instance);
		if (field == null && (property == null || !property.CanWrite))
		{
			throw new ArgumentException ("no member " + member);
		}
		Type type = field != null ? field.FieldType : property.PropertyType;
		object parsed = Parse (type, value, component.name + "." + member);
		if (field != null)
			field.SetValue (component, parsed);
		else
			property.SetValue (component, parsed);
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static object Parse (Type type, string value, string name)
	{
		if (type == typeof(string))
			return value;
		if (type == typeof(bool))
			return bool.Parse (value);
		if (type == typeof(int))
			return int.Parse (value);
		if (type == typeof(float))
			return Number (value);
		if (type.IsEnum)
			return Enum.Parse (type, value);
		float[] numbers = type == typeof(Vector3) || type == typeof(Rect) ? value.Split (',').Select (Number).ToArray () : null;
		if (type == typeof(Vector3))
			return new Vector3 (numbers[0], numbers[1], numbers[2]);
		if (type == typeof(Rect))
			return new Rect (numbers[0], numbers[1], numbers[2], numbers[3]);
		if (type.IsArray)
		{
			Type element = type.GetElementType ();
			int count;
			string[] items = int.TryParse (value, out count) ? null : value.Split (',');
			Array array = Array.CreateInstance (element, items != null ? items.Length : count);
			for (int i = 0; i < array.Length; i++)
			{
				string item = name + "[" + i + "]";
				array.SetValue (items != null ? Parse (element, items[i], item) : IsEngineReference (element) ? New (element, item) : null, i);
			}
			return array;
		}
		if (IsEngineReference (type) || typeof(Component).IsAssignableFrom (type))
		{
			GameObject other = Find (value);
			object reference = type == typeof(GameObject) ? other : (object)other.GetComponent (type);
			if (reference == null)
			{
				throw new ArgumentException (value + " has no " + type.Name);
			}
			return reference;
		}
		throw new ArgumentException ("cannot set a " + type.Name);
	}

	static void Click (string path)
	{
		string member;
		Component component = ComponentOf (path, out member);
		MethodInfo method = component.GetType ().GetMethod (member, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
		if (method == null)
		{
			throw new ArgumentException ("no button " + member);
		}
		Engine.Invoke (component, method, null);
	}

	static void ShowScene ()
	{
		foreach (GameObject gameObject in Engine.Objects)
		{
			Text text = gameObject.GetComponent<Text> ();
			Console.WriteLine (gameObject.name + (gameObject.activeSelf ? "" : " (inactive)") +
				(text != null && text.enabled && text.text.Length > 0 ? ": " + text.text : ""));
		}
		foreach (string label in Engine.DrawGUI ())
		{
			Console.WriteLine ("GUI: " + label);
		}
	}

	static void Show (GameObject gameObject)
	{
		Console.WriteLine (gameObject.name + (gameObject.activeSelf ? " active" : " inactive") + ", tag " + gameObject.tag);
		foreach (Component component in gameObject.GetComponents ())
		{
			Type type = component.GetType ();
			IEnumerable<string> values = Fields (type).Select (f => f.Name + " = " + Format (f.GetValue (component)))
				.Concat (type.GetProperties (BindingFlags.Public | BindingFlags.Instance)
					.Where (p => p.DeclaringType.Assembly == typeof(GameObject).Assembly && p.DeclaringType != typeof(Transform) && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
					.Select (p => p.Name + " = " + Format (p.GetValue (component))));
			Console.WriteLine ("  " + type.Name + ": " + string.Join (", ", values));
		}
	}

	static string Format (object value)
	{
		if (value == null)
			return "none";
		if (value is float)
			return ((float)value).ToString ("0.###", CultureInfo.InvariantCulture);
		if (value is string)
			return "\"" + value + "\"";
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join (", ", ((IEnumerable)value).Cast<object> ().Select (Format)) + "]";
		if (value is ValueType && value.GetType ().GetMethod ("ToString", Type.EmptyTypes).DeclaringType == typeof(ValueType))
			return "(" + string.Join (", ", value.GetType ().GetFields ().Select (f => f.Name + " = " + Format (f.GetValue (value)))) + ")";
		return value.ToString ();
	}
}
