/*
 * Holds one vertex's angle, location index, position and endpoint flag.
 */
using UnityEngine;

public class verts {
	public float angle {get;set;}
	public int location {get;set;}
	public Vector3 pos {get;set;}
	public bool endpoint {get;set;}
}
