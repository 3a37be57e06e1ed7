using UnityEngine;

public class Menu_MeshStageNum : MonoBehaviour
{
	public enum STATE
	{
		None,
		Lock,
		Select,
		Cutscene
	}
}
