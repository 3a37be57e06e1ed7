/*
 * Snaps a light's height when enabled, also in edit mode: it finds the floor from the current y
 * and sets y to the type's offset plus 1.5 per floor, with z forced to 0.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class IngameLightPos : MonoBehaviour
{
	public enum TYPE
	{
		Light_0,
		Light_1,
		Light_2,
		Light_3,
		Light_4,
		Light_5,
		Light_6,
		None = 100,
	}
	public TYPE Type;

	private Transform Tm;

	private void Awake()
	{
		Tm = this.transform;
	}

	private void OnEnable()
	{
		// Floors are 1.5 units tall, starting at -0.1. For example, y 2.0 gives 1.9, which is
		// floor 1, so a Light_0 moves to 1.1 + 1.5 = 2.6.
		int floorY = GetFloorNum(Tm.position.y - 0.1f);
		Tm.position = new Vector3(Tm.position.x, GetPos() + (1.50f * floorY), 0);
	}

	/// <summary>
	/// The get pos.
	/// </summary>
	public float GetPos()
	{
		switch (Type)
		{
			case TYPE.Light_0:
				return 1.1f;
			case TYPE.Light_2:
				return 0f;
			case TYPE.Light_3:
				return 0.9f;
			case TYPE.Light_6:
				return 1.3f;
			// Types without their own case, including None, use an offset of 0.
			default:
				return 0;
		}
	}

	/// <summary>
	/// y 위치에 해당하는 층 번호.
	/// </summary>
	public static int GetFloorNum(float _y)
	{
		// 각층의 속하는 y가 다름.
		int floor = 0;
		if (_y < -0.1f)
		{
			floor = -1;
		}
		else if (_y < 1.4f)
		{
			floor = 0;
		}
		else if (_y < 2.9f)
		{
			floor = 1;
		}
		else if (_y < 4.4f)
		{
			floor = 2;
		}
		else if (_y < 5.9f)
		{
			floor = 3;
		}
		else if (_y < 7.4f)
		{
			floor = 4;
		}
		else
		{
			floor = 5;
		}

		return floor;
	}
}
