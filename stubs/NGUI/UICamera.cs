// Stand-in for NGUI's UICamera (a Unity UI asset): on a camera that sees widgets. A ray from the camera at the mouse
// point finds the collider under it (the cameras asked from the highest depth down, each through its event mask);
// a press and a release on the same object is a click, sent as OnClick to that object's scripts.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;

	static GameObject mPressed;

	public int eventReceiverMask = -1;

	// The camera of the highest depth handles the mouse for all of them.
	void Update()
	{
		if (!Input.GetMouseButtonDown(0) && !Input.GetMouseButtonUp(0))
			return;
		UICamera[] list = Sorted();
		if (list[0] != this)
			return;

		if (Input.GetMouseButtonDown(0))
			mPressed = Raycast(list, Input.mousePosition);
		if (Input.GetMouseButtonUp(0))
		{
			GameObject go = Raycast(list, Input.mousePosition);
			if (go != null && go == mPressed)
				Notify(go, "OnClick");
			mPressed = null;
		}
	}

	static UICamera[] Sorted()
	{
		UICamera[] list = FindObjectsOfType<UICamera>();
		System.Array.Sort(list, CompareDepth);
		return list;
	}

	static int CompareDepth(UICamera a, UICamera b)
	{
		return b.GetComponent<Camera>().depth.CompareTo(a.GetComponent<Camera>().depth);
	}

	static GameObject Raycast(UICamera[] list, Vector3 pos)
	{
		hoveredObject = null;
		for (int i = 0; i < list.Length; i++)
		{
			RaycastHit hit;
			Ray ray = list[i].GetComponent<Camera>().ScreenPointToRay(pos);
			if (list[i].enabled && Physics.Raycast(ray, out hit, Mathf.Infinity, list[i].eventReceiverMask))
			{
				hoveredObject = hit.collider.gameObject;
				break;
			}
		}
		return hoveredObject;
	}

	static void Notify(GameObject go, string funcName)
	{
		MonoBehaviour[] scripts = go.GetComponents<MonoBehaviour>();
		for (int i = 0; i < scripts.Length; i++)
		{
			if (scripts[i].enabled)
				scripts[i].Call(funcName);
		}
	}
}
