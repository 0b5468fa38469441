// Stand-in for the Unity engine: the attributes the scripts carry. Only RequireComponent does
// anything here: AddComponent adds the types it names first.
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type[] types;

		public RequireComponent (Type type)
		{
			types = new[] { type };
		}

		public RequireComponent (Type type, Type type2)
		{
			types = new[] { type, type2 };
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip)
		{
		}
	}
}
