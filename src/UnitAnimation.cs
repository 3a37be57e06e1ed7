/*
 * Wraps a legacy Animation component and records the clip name last requested for each layer. The
 * component is looked up on the object or its children on demand. Playing by enum uses the value's
 * name, and None and baseAni are ignored.
 */
using UnityEngine;

public class UnitAnimation : MonoBehaviour
{
	public Animation Ani;
	public string RunAni = "run01";

	// 0 : 몸 전체, 1 : 상체(공격)
	public string[] CurrentAni = new string[2] { string.Empty, string.Empty };
	public float LayerWeight = 0f;
	public float FadeTime = 0f;

	public void Init()
	{
		FindAni();

		CurrentAni[0] = string.Empty;
		CurrentAni[1] = string.Empty;
		LayerWeight = 0f;
	}

	public void Play(EnumList.ANIMATIONLIST _ani, int _layer = 0, float _fade = 0f)
	{
		if (_ani == EnumList.ANIMATIONLIST.None || _ani == EnumList.ANIMATIONLIST.baseAni)
			return;

		Play(_ani.ToString(), _layer, _fade);
	}

	public void Play(string _name, int _layer = 0, float _fade = 0f)
	{
		// A layer out of range falls back to 0, so layer 2 becomes 0.
		if (_layer < 0 || _layer >= CurrentAni.Length)
			_layer = 0;

		CurrentAni[_layer] = _name;
		FadeTime = _fade;

		FindAni();
		// Only the name reaches Animation.Play; the layer and fade are kept in CurrentAni and
		// FadeTime.
		if (Ani != null)
			Ani.Play(_name);
	}

	public void PlayAttack(string _name)
	{
		Play(_name, 1, 0f);
	}

	public void PlayRun()
	{
		Play(RunAni, 0, 0.1f);
	}

	public void SetLayerWeight(float _weight)
	{
		LayerWeight = Mathf.Clamp01(_weight);
	}

	void FindAni()
	{
		if (Ani == null)
			Ani = GetComponent<Animation>();
		if (Ani == null)
			Ani = GetComponentInChildren<Animation>();
	}
}
