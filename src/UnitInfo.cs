/*
 * A ScriptableObject asset that holds arrays of power, hit point and run speed values for a unit.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "CaldeVel/UnitData", order = 1)]
public class UnitInfo : ScriptableObject
{
    public Vector2[] Power;
	public int[] Hp;
	public float[] RunSpeed;
}
