// Stand-in for NGUI's UISprite (a Unity UI asset): a widget that shows an atlas sprite by name, filled to fillAmount.
public class UISprite : UIWidget
{
	public string spriteName = "";

	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
