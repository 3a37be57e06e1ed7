/*
 * On enable, scales the object by StartSize plus one random offset from Limit, the same offset on
 * every axis.
 */
using UnityEngine;

public class RandomSize : MonoBehaviour {
    public Vector3 StartSize = new Vector3(1, 1, 1);
    public Vector2 Limit = new Vector2(-0.05f,0.05f);

    private void OnEnable()
    {

        float value = Random.Range(Limit.x, Limit.y);

        transform.localScale = new Vector3(StartSize.x + value, StartSize.y + value, StartSize.z + value);
    }
}
