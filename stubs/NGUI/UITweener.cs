// Stand-in for NGUI's UITweener (a Unity UI asset): tweenFactor runs 0..1 over duration in unscaled time while enabled.
using UnityEngine;

/// <summary>
/// Advances tweenFactor by unscaled time over duration, then loops, bounces or stops by style; this
/// stub has no animation curve, delay or onFinished callbacks, unlike NGUI's.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float duration = 1f;

	float mFactor;
	float mDirection = 1f;

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}

	protected void Update()
	{
		mFactor += mDirection * (duration > 0f ? RealTime.deltaTime / duration : 1f);

		if (style == Style.Loop)
		{
			if (mFactor > 1f)
				mFactor -= Mathf.FloorToInt(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 2f - mFactor;
				mDirection = -1f;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mDirection = 1f;
			}
		}

		if (style == Style.Once && mFactor >= 1f)
		{
			mFactor = 1f;
			OnUpdate(mFactor);
			enabled = false;
			return;
		}
		OnUpdate(mFactor);
	}

	protected abstract void OnUpdate(float factor);
}
