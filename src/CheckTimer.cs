/*
 * Defines inspector-editable data: a serializable pair of Vector3 points, and a ScriptableObject
 * asset made from the Create menu that holds timing values, camera shake settings and death
 * collision box times.
 */
using UnityEngine;

[System.Serializable]
public class DoubleVector3
{
	public Vector3 Start;
	public Vector3 End;
}

[CreateAssetMenu(fileName = "Data", menuName = "CaldeVel/CheckTimer", order = 1)]
public class CheckTimer : ScriptableObject {

	public float[] TimeList;
	public float DeathCollBoxShowTime;
	public float DeathCollBoxLifeTime;
	public float[] CameraShakeTimeList;
	public EnumList.CAMERASHAKE[] CameraShakePower;
}
