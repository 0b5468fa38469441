// Stand-in for the Unity engine: an object's place, turn and size. There is no parenting here, so
// the local values are the world values.
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (point - position);
			return new Vector3 (local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}

		/// <summary>The object's place among the scene's objects.</summary>
		public int GetSiblingIndex ()
		{
			return Engine.objects.IndexOf (gameObject);
		}
	}
}
