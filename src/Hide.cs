/*
 * Hides its object in one of two ways: at once in Awake when bStart is set, or after HideTime
 * seconds when bTime is set. If bDestroy is set, the object is destroyed instead.
 */
using UnityEngine;

public class Hide : MonoBehaviour
{
    public bool bStart = true;
    public bool bDestroy;
    public bool bTime;

    public bool bRealTime;
    public bool bPhone;
    public bool Hide_ObjPoolGo;
    public float HideTime = 5f;

    public float currentTime;

    void Awake()
    {
        if (bStart)
        {
            gameObject.SetActive(false);
            return;
        }

        currentTime = 0;
    }

    void HidePhone()
    {
        if (bPhone)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (bTime)
        {
            if (bRealTime)
            {
                // With bRealTime the countdown uses RealTime instead of Time.deltaTime, which
                // follows Time.timeScale.
                currentTime += RealTime.deltaTime;
            }
            else
            {
                currentTime += Time.deltaTime;
            }
            if (currentTime > HideTime)
            {
                currentTime = 0;

                if (bDestroy)
                {
                    Destroy(gameObject);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }

    void OnEnable()
    {
        // Restarts the countdown each time the object is shown, so a reused object waits the full
        // HideTime again.
        currentTime = 0;
    }

    void OnDisable()
    {
        if (Hide_ObjPoolGo)
        {
        }
    }
}
