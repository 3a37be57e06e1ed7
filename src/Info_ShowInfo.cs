/*
 * Declares a MonoBehaviour with no members, so it holds no state and adds no behaviour.
 */
using UnityEngine;

public class Info_ShowInfo : MonoBehaviour
{
}
