/*
 * A generic component holding a list with at most one copy of each item: AddItem skips items
 * already present, and RemoveItem ignores items that are missing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ListCollect<T> : MonoBehaviour
{
	private List<T> Lists = new List<T>();

	public int GetCount()
	{
		return Lists.Count();
	}

	public void ClearLists()
	{
		Lists.Clear();
	}

	public void AddItem(T item)
	{
		if (!Lists.Contains(item))
		{
			Lists.Add(item);
		}
	}

	public void RemoveItem(T item)
	{
		if (Lists.Contains(item))
		{
			Lists.Remove(item);
		}
	}

	public bool IsNull()
	{
		return Lists.Count == 0;
	}
}
