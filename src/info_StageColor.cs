/*
 * A ScriptableObject asset that stores two lists of colors, Color_Up and Color_Down, each starting
 * empty and filled in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "Data", menuName = "CaldeVel/StageColor", order = 1)]
public class info_StageColor : ScriptableObject {
	public List<Color>		Color_Up = new List<Color>();
	public List<Color>		Color_Down = new List<Color>();
}
