using UnityEngine;

public class Menu : MonoBehaviour
{
	public GameObject go_Tuto_Start;
	public GameObject go_Alram_Upgread;
	public Menu_Review sc_Review;

	// 맵을 열 때마다 리뷰 창 횟수를 센다 (리뷰를 남겼으면 더 묻지 않는다).
	void Start()
	{
		Tuto_Check();
		if (!FileSaveLoad.GetTuto(EnumList.TUTOLIST.Review))
		{
			sc_Review.Open();
		}
	}

	// 첫 스테이지를 깨기 전에는 시작 안내, 새 아이템이 있으면 업그레이드 알림
	public void Tuto_Check()
	{
		go_Tuto_Start.SetActive(Manager.Instance.GetMaxStageNum() < 1);
		go_Alram_Upgread.SetActive(csKey.GetInt("ALRAM_UPGREAD") == 1);
	}
}
