/*
 * Keeps the Show flag in step with the active state whenever SetShow is used.
 */
using UnityEngine;

public class Trigger_CashBox : MonoBehaviour
{
	public bool Show = true;

	public void SetShow(bool _show)
	{
		Show = _show;
		gameObject.SetActive(_show);
	}
}
