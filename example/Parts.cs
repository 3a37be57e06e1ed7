// The small pieces the scene and prefab builders make their objects with, and the base of the screens printed as text.
// Children are placed in their parent's space (SetParent(parent, false)), as a scene or prefab file keeps them.
using UnityEngine;

public static class Parts
{
	// On the Default layer; with no parent, a root.
	public static GameObject Make(string _name, Transform _parent, Vector3 _localPos)
	{
		GameObject go = new GameObject(_name);
		go.transform.SetParent(_parent, false);
		go.transform.localPosition = _localPos;
		return go;
	}

	public static GameObject Make(string _name, Transform _parent)
	{
		return Make(_name, _parent, Vector3.zero);
	}

	public static T Add<T>(string _name, Transform _parent) where T : Component
	{
		return Make(_name, _parent).AddComponent<T>();
	}

	// On its parent's layer, as NGUITools.AddChild makes it: a UICamera sends clicks only to its layers.
	public static GameObject UiMake(string _name, Transform _parent, Vector3 _localPos)
	{
		GameObject go = Make(_name, _parent, _localPos);
		go.layer = _parent.gameObject.layer;
		return go;
	}

	// A unit's two foot rays (tm_Ray), before and behind it.
	public static Transform[] FootRays(Transform _unit)
	{
		return new Transform[] { Make("tm_Ray_0", _unit, new Vector3(0f, 0f, 0.1f)).transform, Make("tm_Ray_1", _unit, new Vector3(0f, 0f, -0.1f)).transform };
	}

	public static void Box(GameObject _go, Vector3 _size)
	{
		_go.AddComponent<BoxCollider>().size = _size;
	}

	public static UISprite Sprite(string _name, Transform _parent, Vector3 _localPos)
	{
		UISprite sprite = UiMake(_name, _parent, _localPos).AddComponent<UISprite>();
		sprite.spriteName = _name;
		return sprite;
	}

	public static UILabel Label(string _name, Transform _parent, Vector3 _localPos, string _text)
	{
		UILabel label = UiMake(_name, _parent, _localPos).AddComponent<UILabel>();
		label.text = _text;
		return label;
	}

	public static UILabel Label(string _name, Transform _parent)
	{
		return Label(_name, _parent, Vector3.zero, "");
	}

	public static UILabel[] Labels(string _name, Transform _parent, int _count)
	{
		UILabel[] labels = new UILabel[_count];
		for (int i = 0; i < _count; i++)
			labels[i] = Label(_name + "@" + i, _parent);
		return labels;
	}

	// An NGUI button: sprite, collider and an onClick wired to a script's btn_ method.
	public static UIButton Button(string _name, Transform _parent, Vector3 _localPos, Vector3 _size, EventDelegate.Callback _onClick)
	{
		UISprite sprite = Sprite(_name, _parent, _localPos);
		Box(sprite.gameObject, _size);
		UIButton button = sprite.gameObject.AddComponent<UIButton>();
		EventDelegate.Add(button.onClick, _onClick);
		return button;
	}
}

// A screen as text for the typed commands: its line is printed whenever it changes (not while it is _first).
abstract class TextView : MonoBehaviour
{
	string last;

	protected TextView()
	{
	}

	protected TextView(string _first)
	{
		last = _first;
	}

	void LateUpdate()
	{
		string line = Line();
		if (line == last)
			return;
		last = line;
		Debug.Log(line);
	}

	protected abstract string Line();
}
