/*
 * A ScriptableObject asset that holds arrays of event and sound enum values plus hit times.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "CaldeVel/IngameEventList", order = 1)]
public class IngameEventList : ScriptableObject {
	public EnumList.EVENTLIST[] EventList;
	public Sound.SOUNDMENU[] SoundList;
	/// <summary>
	/// New assets start with one hit time entry.
	/// </summary>
	public float[] HitTime = new float[1];
}
