using UnityEngine;

public class Link : MonoBehaviour {

	/// <summary>
	/// Each frame this copies the target's world position plus a world-space offset and/or its
	/// rotation. It does nothing while tm_Target is null.
	/// </summary>
	public Transform tm_Target;	
	public bool Attach_Pos;	
	public Vector3 OffSetPostion;	
	public bool Attach_Rotaton;
	Transform tm;	
	Vector3 pos;	
	// Use this for initialization
	void Start () {
		tm=transform;
	}
	
	// Update is called once per frame
	void Update () {

		if(tm_Target==null)
			return;

		if(Attach_Pos)
		{
			pos=tm_Target.position+OffSetPostion;
			tm.position=pos;
		}

		if(Attach_Rotaton)
		{
			tm.rotation=tm_Target.rotation;	
		}
	}
}
