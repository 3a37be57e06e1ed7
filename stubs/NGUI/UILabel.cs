// Stand-in for NGUI's UILabel (a Unity UI asset): a widget that shows a text; nothing is drawn here.
public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
}
