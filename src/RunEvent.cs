/*
 * Tracks time since the object was last enabled; each enable resets the timer and PlayNum to zero.
 */
using UnityEngine;

public class RunEvent : MonoBehaviour {

    float PlayTime;
    int PlayNum;
    public RunEvent()
    {
        
    }

    void OnEnable()
    {
        PlayTime = 0;
        PlayNum = 0;
    }

    void Update()
    {
        PlayTime += Time.deltaTime;
    }
}
