/*
 * Shows only the entry at the manager's control type index, on enable and on OnCtl_Update; an
 * index out of range hides all.
 */
using UnityEngine;

public class ui_CtlTypeChange : MonoBehaviour
{
	// Manager.CtlTypeNum 순서 (0 : 패드, 1 : 키보드)
	public GameObject[] go_CtlList = new GameObject[0];

	void OnEnable()
	{
		OnCtl_Update();
	}

	public void OnCtl_Update()
	{
		if (!enabled)
			return;

		int ctlNum = Manager.Instance.CtlTypeNum;
		for (int i = 0; i < go_CtlList.Length; i++)
		{
			go_CtlList[i].SetActive(i == ctlNum);
		}
	}
}
