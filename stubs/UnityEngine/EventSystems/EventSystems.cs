// Stand-in for the Unity engine: MainMenuController names this namespace and uses nothing in it.
namespace UnityEngine.EventSystems
{
	internal class EventSystem
	{
	}
}
