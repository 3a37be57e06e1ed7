/*
 * Declares a MonoBehaviour with no members, so it carries no state or behaviour.
 */
using UnityEngine;

public class ShowPlay : MonoBehaviour
{
}
