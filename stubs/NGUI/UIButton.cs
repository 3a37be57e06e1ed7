// Stand-in for NGUI's UIButton (a Unity UI asset): its normal sprite and colour go to the widget on the same object.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	string mNormalSprite;
	Color mDefaultColor = Color.white;

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}

	public Color defaultColor
	{
		get { return mDefaultColor; }
		set
		{
			mDefaultColor = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
				widget.color = value;
		}
	}
}
