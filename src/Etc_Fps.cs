/*
 * Shows a smoothed frame rate in a label, but only in test mode; otherwise it deactivates itself.
 */
using UnityEngine;

public class Etc_Fps : MonoBehaviour 
{
    public UILabel Label_Fps;

    float deltaTime = 0.0f;
    void Update () 
    {
        if (!Manager.Instance.TESTMODE)
        {
            gameObject.SetActive(false);
            return;
        }

        // Each frame moves the average 10% toward the latest delta.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

        float fps = 1.0f / deltaTime;

        Label_Fps.text = Mathf.Ceil(fps).ToString();
	}
}
