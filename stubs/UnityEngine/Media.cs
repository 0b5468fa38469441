// Stand-in for the Unity engine: sound, cameras, renderers, the old GUI and the screen. Nothing is
// heard or drawn; what is asked for is kept so that it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Camera : Behaviour
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public void SetColor (string property, Color value)
		{
			if (property == "_Color")
			{
				color = value;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;

		public Material material
		{
			get { return sharedMaterial ?? (sharedMaterial = new Material { name = name }); }
		}
	}

	public class GUITexture : Behaviour
	{
		/// <summary>Its rectangle on the screen, in pixels.</summary>
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			return pixelInset.Contains (screenPosition);
		}
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string> ();

		public static void Label (Rect position, string text, GUIStyle style)
		{
			labels.Add (text);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
