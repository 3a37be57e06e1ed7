// Stand-in for NGUI's NGUITools (a Unity UI asset): SetActive, which wakes the children too when none is active.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null)
			return;
		if (state)
			Activate(go.transform);
		else
			go.SetActive(false);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++)
		{
			if (t.GetChild(i).gameObject.activeSelf)
				return;
		}
		for (int i = 0; i < t.childCount; i++)
			Activate(t.GetChild(i));
	}
}
