/*
 * Edit-mode helper that snaps the object's position to a grid of SnapValue. It can force z to a
 * fixed value and y to multiples of SnapY_Value. In play mode it disables itself on its first
 * Update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Snap : MonoBehaviour {

    public bool bSnapY;
    public bool bSnapZ;

    public float SnapValue = 0.1f;
    public float SnapY_Value = 1.5f;
    public float SnapZ_Value = 1.5f;

    private void Editor_Snap()
    {
        float Sval = SnapValue;
        float val = SnapValue * 0.3f;
        float x=0;
        float y=0;
        float z=0;

        if (transform.position.x >= 0)
        {
            // Biased truncation: a value within 0.3 of a step below a grid line rounds up. With
            // SnapValue 0.1, x 0.28 gives 0.31/0.1 = 3.1, truncated to 3, so 0.3, while x 0.26
            // gives 0.2. Negative values subtract the bias for the mirrored effect.
            x = (int)((transform.position.x+ val) / Sval) * Sval;
        }
        else
        {
            x = (int)((transform.position.x - val) / Sval) * Sval;
        }

        if (transform.position.y >= 0)
        {
            y = (int)((transform.position.y+ val) / Sval) * Sval;
        }
        else
        {
            y = (int)((transform.position.y- val) / Sval) * Sval;
        }

        if (bSnapZ)
        {
            z = SnapZ_Value;
        }
        else
        {
            if (transform.position.z >= 0)
            {
                z = (int)((transform.position.z + val) / Sval) * Sval;
            }
            else
            {
                z = (int)((transform.position.z - val) / Sval) * Sval;
            }
        }

        if (bSnapY)
        {
            // The coarse y snap runs on the fine result: y 1.4 becomes 1.6/1.5, truncated to 1, so
            // 1.5.
            float temp = y + 0.2f;
            y = (int)(temp / SnapY_Value) * SnapY_Value;


        }


        Vector3 temp1 = new Vector3(x, y, z);
        transform.position = temp1;
    }
    // Update is called once per frame
    void Update ()
    {
        if (Application.isPlaying)
        {
            enabled=false;
            return;
        }
	}
}
