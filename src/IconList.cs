/*
 * Shows the bullet count and floating damage numbers over units. Bullet and hammer-load calls go
 * to a ui_IngameBulletCount, which Init looks up in the scene when none is assigned, and they do
 * nothing while none is set. Damage numbers reuse a fixed ring of FollowText and label pairs, each
 * with a countdown that Update runs down, hiding its pair at zero.
 */
using UnityEngine;

public class IconList : MonoBehaviour
{
	// 총알 수, 해머 장전
	public ui_IngameBulletCount	sc_ui_BulletCount;

	// 데미지 숫자
	public FollowText[]		sc_ft_Damage = new FollowText[0];
	public UILabel[]		Label_Damage = new UILabel[0];
	public float			DamageShowTime = 0.8f;

	/// <summary>
	/// One countdown per damage slot, with the same indexes as sc_ft_Damage and Label_Damage; zero
	/// or less means idle.
	/// </summary>
	float[]		DamageTime = new float[0];
	int			DamageNum;

	public void Init()
	{
		if (sc_ui_BulletCount == null)
			sc_ui_BulletCount = FindObjectOfType<ui_IngameBulletCount>();

		DamageTime	= new float[sc_ft_Damage.Length];
		DamageNum	= 0;
	}

	void Init_Check()
	{
		// Rebuilds the countdowns when the slot list has been resized, which also restarts the
		// ring.
		if (DamageTime.Length != sc_ft_Damage.Length)
			Init();
	}

	void Update()
	{
		run_DamageTime();
	}

	void run_DamageTime()
	{
		for (int i = 0; i < DamageTime.Length; i++)
		{
			if (DamageTime[i] <= 0f)
				continue;

			DamageTime[i] -= Time.deltaTime;
			if (DamageTime[i] <= 0f)
				sc_ft_Damage[i].gameObject.SetActive(false);
		}
	}

	public void IconHideAll()
	{
		Init_Check();

		for (int i = 0; i < sc_ft_Damage.Length; i++)
		{
			sc_ft_Damage[i].gameObject.SetActive(false);
			DamageTime[i] = 0f;
		}

		HideIconGunLoad();
	}

	public void ShowIconBulletCount(Transform _tm, float _offsetY, int _currentCount, int _gunBtnNum = 0)
	{
		if (sc_ui_BulletCount == null)
			return;

		sc_ui_BulletCount.BulletCount_Update(_tm, _offsetY, _currentCount, _gunBtnNum);
	}

	public void SetHammerGunLoad_Init(bool _state)
	{
		if (sc_ui_BulletCount == null)
			return;

		sc_ui_BulletCount.SetHammerGunLoad_Init(_state);
	}

	public void SetHammerGunLoad(int _amount)
	{
		if (sc_ui_BulletCount == null)
			return;

		sc_ui_BulletCount.SetHammerGunLoad(_amount);
	}

	public void HideIconGunLoad()
	{
		if (sc_ui_BulletCount == null)
			return;

		sc_ui_BulletCount.gameObject.SetActive(false);
	}

	// 가장 오래된 숫자부터 다시 쓴다.
	public void ShowIconDamage(Vector3 _pos, int _damage)
	{
		if (sc_ft_Damage.Length == 0)
			return;

		Init_Check();

		// Advances before writing: with three slots and DamageNum 0, the next numbers land in
		// slots 1, 2, then 0.
		DamageNum = (DamageNum + 1) % sc_ft_Damage.Length;
		sc_ft_Damage[DamageNum].gameObject.SetActive(true);
		sc_ft_Damage[DamageNum].SetPos(_pos);
		Label_Damage[DamageNum].text = _damage.ToString();
		DamageTime[DamageNum] = DamageShowTime;
	}
}
