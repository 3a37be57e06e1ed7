/*
 * A star rides above a zombie and can be picked up after the zombie dies. OnFollow hooks the
 * zombie's death event. Each Update then either tracks the zombie's position plus its height, or,
 * once dropped, checks whether the player is within PickDist horizontally and 0.5 vertically. On
 * pick-up it credits the star to the manager, flags the star as obtained and destroys itself.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
	public int StarNum;
	public float PickDist = 0.3f;
	public float FollowHeight = 0.2f;

	private UnitZombie sc_Zombie;
	private bool bFollow;
	private bool bDrop;

	public void SetStarNum(int _num)
	{
		StarNum = _num;
	}

	// 좀비 머리 위에 붙어 다니다가 좀비가 죽으면 떨어진다.
	public void OnFollow(int _starNum, GameObject _go_Zombie)
	{
		StarNum = _starNum;
		sc_Zombie = _go_Zombie.GetComponent<UnitZombie>();
		bFollow = true;
		bDrop = false;
		sc_Zombie.Event_AddDeath(OnDrop);
		gameObject.SetActive(true);
	}

	void OnDrop()
	{
		// Clears the zombie's star reference only while it still points at this object.
		if (sc_Zombie != null && sc_Zombie.go_Star == gameObject)
			sc_Zombie.go_Star = null;

		transform.position = sc_Zombie.Tm.position + new Vector3(0f, FollowHeight, 0f);

		bFollow = false;
		bDrop = true;
	}

	void Update()
	{
		if (bFollow)
			run_Follow();
		else if (bDrop)
			run_PickCheck();
	}

	void run_Follow()
	{
		if (sc_Zombie == null)
			return;

		Vector3 pos = sc_Zombie.Tm.position;
		pos.y += sc_Zombie.Size.y + FollowHeight;
		transform.position = pos;
	}

	void run_PickCheck()
	{
		Vector3 playerPos = Manager.Instance.GetPlayerPos();
		if (Mathf.Abs(playerPos.x - transform.position.x) > PickDist)
			return;
		// Compares against the player's y plus FollowHeight, the same offset used for the drop
		// position.
		if (Mathf.Abs(playerPos.y + FollowHeight - transform.position.y) > 0.5f)
			return;

		OnPick();
	}

	void OnPick()
	{
		bDrop = false;

		Manager.Instance.AddStar(StarNum);
		Manager.Instance.SetObtainStar(true);

		Destroy(gameObject);
	}
}
