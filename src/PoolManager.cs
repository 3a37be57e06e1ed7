using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour
{
	public static PoolManager instance_;

	// 프리팹 경로 : Resources/Prefab/이름
	private const string PrefabPath = "Prefab/";
	// 스스로 꺼지지 않는 이펙트의 표시 시간.
	private const float FxHideTime = 1.0f;

	/// <summary>
	/// 유닛, 이펙트가 붙는 곳.
	/// </summary>
	public Transform tm_Unit;

	/// <summary>
	/// 좀비가 들고 다니는 별.
	/// </summary>
	public GameObject go_SpawnStar;

	private Dictionary<string, List<GameObject>> PoolList = new Dictionary<string, List<GameObject>>();

	public static PoolManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = FindObjectOfType(typeof(PoolManager)) as PoolManager;
				if (instance_ == null)
				{
					GameObject go = new GameObject("2_PoolManager");
					instance_ = go.AddComponent(typeof(PoolManager)) as PoolManager;
				}
			}
			return instance_;
		}
	}

	void Awake()
	{
		if (tm_Unit == null)
		{
			tm_Unit = new GameObject("tm_Unit").transform;
			tm_Unit.parent = transform;
		}

		if (go_SpawnStar == null)
		{
			go_SpawnStar = Resources.Load(PrefabPath + "Star") as GameObject;
		}
	}

	/// <summary>
	/// 이펙트. 정해진 시간 뒤에 스스로 꺼진다.
	/// </summary>
	public GameObject Show_Object(string _name, Vector3 _pos)
	{
		return Show(_name, _pos, true);
	}

	/// <summary>
	/// 유닛, 아이템. 끄는 것은 오브젝트 스스로 한다.
	/// </summary>
	public GameObject Show_ObjectPool_Go(string _name, Vector3 _pos)
	{
		return Show(_name, _pos, false);
	}

	GameObject Show(string _name, Vector3 _pos, bool _fx)
	{
		GameObject go = GetHideObject(_name);

		if (go == null)
		{
			return Spawn(_name, _pos, _fx);
		}

		go.transform.parent = tm_Unit;
		go.transform.position = _pos;
		go.transform.rotation = Quaternion.identity;
		go.SetActive(true);

		return go;
	}

	List<GameObject> GetList(string _name)
	{
		List<GameObject> list;

		if (!PoolList.TryGetValue(_name, out list))
		{
			list = new List<GameObject>();
			PoolList.Add(_name, list);
		}

		return list;
	}

	// 꺼져 있는 오브젝트를 찾는다. 지워진 오브젝트는 목록에서 뺀다.
	GameObject GetHideObject(string _name)
	{
		List<GameObject> list = GetList(_name);

		for (int i = list.Count - 1; i >= 0; i--)
		{
			if (list[i] == null)
			{
				list.RemoveAt(i);
			}
			else if (!list[i].activeSelf)
			{
				return list[i];
			}
		}

		return null;
	}

	GameObject Spawn(string _name, Vector3 _pos, bool _fx)
	{
		GameObject go = Instantiate(Resources.Load(PrefabPath + _name), _pos, Quaternion.identity) as GameObject;

		go.name = _name;
		go.transform.parent = tm_Unit;
		go.SetActive(true);

		if (_fx)
		{
			SetHide(go);
		}

		GetList(_name).Add(go);

		return go;
	}

	// 이펙트 프리팹에 Hide가 없으면 붙여서 시간이 지나면 꺼지게 한다.
	void SetHide(GameObject _go)
	{
		if (_go.GetComponent<Hide>() != null)
		{
			return;
		}

		_go.SetActive(false);

		Hide hide = _go.AddComponent<Hide>();
		hide.bStart = false;
		hide.bTime = true;
		hide.HideTime = FxHideTime;

		_go.SetActive(true);
	}
}
