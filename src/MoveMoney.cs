/*
 * Flies a pickup along a curve from its parent's position to a target transform, sampled by
 * Mj_BezierCurve.StartBezier with a control point between them. Init rotates the object randomly
 * and offsets the control point BezierValue along the rotated x axis, so each copy bends
 * differently. run advances MoveTime toward 1 and then hides go_Hide. OnDisable plays the hit
 * effect and death sound and calls Event_Death.
 */
using UnityEngine;

public class MoveMoney : MonoBehaviour
{
	public enum TYPE
	{
		Money,
		Cash,
		Bullet,
	}
	public Sound.SOUNDMENU DeathSound = Sound.SOUNDMENU.None;
	public TYPE Type;
	private float MoveTime;
	public float BezierValue = 1;
	private Vector3 StartPos;
	private Vector3 StartPos_BezierPoint;
	public Vector2 MoveSpeedRange;
	private float MoveSpeed = 1;
	private float CurrentSpeed = 1;
	private float Speed = 1.5f;
	
	public Transform tm_BezierPoint;
	
	private Transform Tm_End;
	public GameObject go_Fx;
	private GameObject go_Hide;
	
	public Delegate_Void Event_Death;
	private Transform Tm;
	void Awake()
	{
		Tm = transform;
	}
	void Update()
	{
		run();
	}
	public void SetMoveStarDeathEvent(Delegate_Void _deathEvent)
	{
		// Keeps the first callback and ignores later ones, though SetMove overwrites Event_Death
		// directly.
		if(Event_Death == null)
		{
			Event_Death = _deathEvent;
		}
	}
	void OnEnable()
	{
		Init();
	}
	
	void Init()
	{
		// Rotate adds to the current angle, so each enable turns further from the previous one.
		Tm.Rotate(0,0,Random.Range(0,360));
		StartPos = Tm.parent.position;
		StartPos_BezierPoint = Tm.position + (Tm.rotation * new Vector3(BezierValue,0,0));
	}
	public void SetEndPos(GameObject _hideGameObject, Transform _tmEnd, Delegate_Void _deathEvent)
	{
		SetMove(0, 1f, _tmEnd, _deathEvent);
		go_Hide = _hideGameObject;
		gameObject.SetActive(true);
	}
	public void SetEndPos(Transform _tmEnd, Delegate_Void _deathEvent)
	{
		SetMove(0, 1f, _tmEnd, _deathEvent);
		go_Hide = gameObject;
		gameObject.SetActive(true);
	}
	void SetMove(int _num, float _speed, Transform _tmEnd, Delegate_Void _deathEvent)
	{
		MoveTime = 0;
		
		Event_Death = _deathEvent;
		
		// Reciprocal of a random duration: a range of (0.5, 1) gives 1 to 2 per second, so the
		// flight lasts 0.5 to 1 s.
		MoveSpeed = 1/Random.Range(MoveSpeedRange.x,MoveSpeedRange.y);
		CurrentSpeed = MoveSpeed;
		
		Tm_End = _tmEnd;
		
		transform.localPosition = Vector3.zero;
		// If the object was inactive, enabling it runs OnEnable and Init, so the start and control
		// points are taken after localPosition is zeroed.
		gameObject.SetActive(true);
		
		Speed = _speed;
		Tm = transform;
		
	}
	
	void ShowFx()
	{
		// Without a go_Fx, a pooled hit effect chosen by Type plays only during gameplay, and
		// Bullet gets none; with go_Fx set, a new copy is instantiated each time.
		if(go_Fx == null)
		{
			if(Manager.Instance.isGamePlay())
			{
				switch(Type)
				{
				case TYPE.Money:
					Sound.Instance.Play(Sound.SOUNDMENU.MoneyDeath);
					PoolManager.Instance.Show_Object("fx_money_Hit02",Tm.position);
					break;
					
				case TYPE.Cash:
					Sound.Instance.Play(Sound.SOUNDMENU.MoneyDeath);
					PoolManager.Instance.Show_Object("fx_Cash_Hit01",Tm.position);
					break;
					
				case TYPE.Bullet:
					break;
				}
			}
			return;
		}
		GameObject tmp = (GameObject)GameObject.Instantiate(go_Fx,Tm.position,Quaternion.identity);
		tmp.SetActive(true);
	}
	/// <summary>
	/// Counts CurrentSpeed down by elapsed time on each call and returns 0 once it has gone
	/// negative.
	/// </summary>
	float GetMoveSpeed()
	{
		if(CurrentSpeed < 0)
		{
			return 0;
		}
		CurrentSpeed -= Time.deltaTime;
		return CurrentSpeed;
	}
	Vector3 GetDirNormal()
	{
		// Unit direction to the target, scaled to 0.03.
		Vector3 result = Vector3.Normalize(Tm_End.position - Tm.position) * .03f;
		return result;
	}
	void run()
	{
		if(Tm_End == null)
		{
			return;
		}
		MoveTime += Time.deltaTime * MoveSpeed;
		Tm.position = Mj_BezierCurve.StartBezier(StartPos,StartPos_BezierPoint,Tm_End.position, MoveTime);
		// When go_Hide is this object or one that contains it, hiding it disables this component
		// and OnDisable runs the effect and callback.
		if(MoveTime > 1)
		{
			go_Hide.SetActive(false);
		}
	}
	void OnDisable()
	{
		MoveTime = 0;
		// SetMove replaces this value with its reciprocal before the next flight.
		MoveSpeed = Random.Range(MoveSpeedRange.x,MoveSpeedRange.y);
		CurrentSpeed = MoveSpeed;
		
		ShowFx();
		Tm.localPosition = Vector3.zero;
		
		if(Event_Death != null)
		{
			Event_Death();
		}
		
		if(Manager.Instance.isGamePlay())
		{
			if(DeathSound != Sound.SOUNDMENU.None)
			{
				Sound.Instance.Play(DeathSound);
			}
		}
	}
}
