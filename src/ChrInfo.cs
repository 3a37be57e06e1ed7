/*
 * A ScriptableObject asset made from the Create menu that holds one character's power, hit points,
 * run speed and damage effect prefabs.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "CaldeVel/UnitChrData", order = 1)]
public class ChrInfo : ScriptableObject {
	public Vector2 Power;
	public int Hp;
	public float RunSpeed;
	public GameObject[] go_fx_Damage;
}
