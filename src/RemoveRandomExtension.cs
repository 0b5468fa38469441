using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// list.RemoveRandom() takes a random element out of the list and returns it.
/// </summary>
public static class RemoveRandomExtension {

	public static T RemoveRandom<T> (this List<T> list)
	{
		int index = Random.Range (0, list.Count);
		T item = list[index];
		list.RemoveAt (index);
		return item;
	}
}
