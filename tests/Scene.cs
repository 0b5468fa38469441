using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene and cleared PlayerPrefs, and builds its scene with the
/// host's commands.
/// </summary>
public abstract class Scene
{
	protected Scene ()
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
	}

	/// <summary>Runs the commands; a message or button that throws, or logs an error, fails the test.</summary>
	protected static void Run (string commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try
		{
			Assert.Equal (0, Host.Run (commands));
		}
		finally
		{
			Console.SetOut (console);
		}
		Assert.DoesNotContain ("error: ", output.ToString ());
	}

	protected static T Get<T> (string name)
	{
		return Host.Find (name).GetComponent<T> ();
	}

	protected static bool Active (string name)
	{
		return Host.Find (name).activeSelf;
	}

	protected static string Text (string name)
	{
		return Get<Text> (name).text;
	}

	protected static string Requested
	{
		get { return Application.levelRequested; }
	}
}
