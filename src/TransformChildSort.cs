/*
 * Reorders a transform's children by name, using ordinal string comparison.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransformChildSort
{
	// 자식들을 이름 순서로 정리
	public static void ChildSort(Transform _tm)
	{
		List<Transform> t_childList = new List<Transform>();
		for (int i = 0; i < _tm.childCount; i++)
		{
			t_childList.Add(_tm.GetChild(i));
		}

		t_childList.Sort(CompareName);

		// Detaching every child and then reattaching in sorted order appends each one last, so the
		// final sibling order follows the sorted list.
		for (int i = 0; i < t_childList.Count; i++)
		{
			t_childList[i].parent = null;
		}
		for (int i = 0; i < t_childList.Count; i++)
		{
			t_childList[i].parent = _tm;
		}
	}

	static int CompareName(Transform _a, Transform _b)
	{
		// Ordinal comparison goes by character code, so "Item10" sorts before "Item2".
		return string.CompareOrdinal(_a.name, _b.name);
	}
}
