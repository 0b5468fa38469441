// Stand-in for the Unity engine: the UI text, kept so that it can be read back.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.black;
	}
}
