/*
 * Keeps this object across scene loads, starting from its first Start.
 */
using UnityEngine;

public class DontDestroyGameObject : MonoBehaviour 
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
