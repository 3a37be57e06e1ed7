/*
 * Counts opens in REVIEWNUM. Once the value read exceeds 10, it shows this prompt, hides
 * go_EffectCamera and sets the counter to -10, so the next prompt needs 22 more opens.
 */
using UnityEngine;

public class Menu_Review : MonoBehaviour 
{
	public GameObject go_EffectCamera;
	public void Open()
	{
		int tmp = csKey.GetInt("REVIEWNUM");
		csKey.SetInt("REVIEWNUM", tmp+1);
		if(tmp > 10)
		{
			csKey.SetInt("REVIEWNUM", -10);
			gameObject.SetActive(true);
			go_EffectCamera.SetActive(false);
		}
	}
	public void btn_Review()
	{
		Application.OpenURL("market://details?id=com.example.app");
		gameObject.SetActive(false);
		// Records the review step through the tutorial flags before closing; btn_Close then shows
		// the effect camera again.
		FileSaveLoad.SetTuto(EnumList.TUTOLIST.Review,true);
		btn_Close();
	}
	public void btn_Close()
	{
		gameObject.SetActive(false);
		go_EffectCamera.SetActive(true);
	}
}
