/*
 * Marks itself as combined on the first OnCombine call; every later call returns at once.
 */
using UnityEngine;

public class MapCombine : MonoBehaviour
{
	public bool bCombine = false;

	// 한번만 결합한다.
	public void OnCombine()
	{
		if (bCombine)
			return;

		bCombine = true;
	}
}
