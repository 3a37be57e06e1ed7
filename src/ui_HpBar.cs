/*
 * A health bar that follows a target through FollowText: HpInit shows it full, HpUpdate reshows it
 * with the fill clamped to 0..1, and Hide hides it.
 */
using UnityEngine;

public class ui_HpBar : MonoBehaviour
{
	public UISprite img_Hp;
	public FollowText sc_FollowText;

	public void HpInit(Transform _tm, float _sizeY)
	{
		gameObject.SetActive(true);
		SetTarget(_tm, _sizeY);
		img_Hp.fillAmount = 1f;
	}

	public void HpUpdate(Transform _tm, float _sizeY, float _amount)
	{
		if (gameObject.activeSelf == false)
			gameObject.SetActive(true);

		SetTarget(_tm, _sizeY);
		img_Hp.fillAmount = Mathf.Clamp01(_amount);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void SetTarget(Transform _tm, float _sizeY)
	{
		// Looked up on first use when not set in the inspector.
		if (sc_FollowText == null)
			sc_FollowText = GetComponent<FollowText>();

		sc_FollowText.SetTarget(_tm, _sizeY);
	}
}
