// Stand-in for NGUI's UIButton (a Unity UI asset): its normal sprite and colour go to the widget on the same object;
// a click (UICamera's OnClick) calls its onClick list.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	string mNormalSprite;
	Color mDefaultColor = Color.white;

	public List<EventDelegate> onClick = new List<EventDelegate>();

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

	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}
