/*
 * Places a group of MoveMoney pieces at _startPos and sends each toward the same target with the
 * same callback, so the callback runs once per piece. Hide disables them all.
 */
using UnityEngine;

public class MoveMoneyCtl : MonoBehaviour 
{
	public MoveMoney[] sc_ui_MoveMoneyList;
	public void Show(Vector3 _startPos, Transform _tmEnd, Delegate_Void _deathEvent)
	{
		gameObject.SetActive(true);
		transform.position = _startPos;
		
		for(int i=0;i<sc_ui_MoveMoneyList.Length;i++)
		{
			sc_ui_MoveMoneyList[i].SetEndPos(_tmEnd, _deathEvent);
		}
	}
	public void Hide()
	{
		for(int i=0;i<sc_ui_MoveMoneyList.Length;i++)
		{
			sc_ui_MoveMoneyList[i].gameObject.SetActive(false);
		}
	}
}
