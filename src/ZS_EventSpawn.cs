using UnityEngine;

public class ZS_EventSpawn : MonoBehaviour
{
}
