/*
 * Serves as a base for triggers that test points against a 2D rectangle built from a BoxCollider's
 * centre and size at the object's position.
 */
using UnityEngine;

public class TriggerBase : MonoBehaviour
{
	public BoxCollider CollCheckBox;
	public int FloorNum;

	// 충돌 영역
	protected Vector2 StartAreaPos;
	protected Vector2 EndAreaPos;

	private Transform tm;

	public Transform Tm
	{
		get
		{
			if (tm == null) tm = transform;

			return tm;
		}
	}

	/// <summary>
	/// The box is cached, so call this before GetAreaEnter and again after the object moves.
	/// Rotation and scale are ignored. For example, x 2, centre 0 and size 4 give an x range of 0
	/// to 4.
	/// </summary>
	protected void Area_Init() // 충돌 영역 업데이트
	{
		if (CollCheckBox == null)
			CollCheckBox = GetComponent<BoxCollider>();

		float posX = Tm.position.x + CollCheckBox.center.x;
		float posY = Tm.position.y + CollCheckBox.center.y;
		Vector2 OffsetPos = new Vector2(CollCheckBox.size.x * 0.5f, CollCheckBox.size.y * 0.5f);
		StartAreaPos = new Vector2(posX - OffsetPos.x, posY - OffsetPos.y);
		EndAreaPos = new Vector2(posX + OffsetPos.x, posY + OffsetPos.y);
	}

	public bool GetAreaEnter(Vector2 _pos)
	{
		// The point is passed as a zero-size box, so a point on an edge counts as inside.
		return Info.GetBoxColl(StartAreaPos, EndAreaPos, _pos, _pos);
	}
}
