/*
 * On each enable, resets local rotation and then turns the object by a random angle on each
 * selected axis. Each angle is drawn between that axis's limit pair.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour {

    public bool X, Y, Z;
    public Vector2 RotX_Lmit;
    public Vector2 RotY_Lmit;
    public Vector2 RotZ_Lmit;


    private void OnEnable () {


        Vector3 Temp = Vector3.zero;

        if (X)
        {
            Temp.x = Random.RandomRange(RotX_Lmit.x, RotX_Lmit.y);
        }

        if (Y)
        {
            
            Temp.y = Random.RandomRange(RotY_Lmit.x, RotY_Lmit.y);
        }

        if (Z)
        {
            
            Temp.z = Random.RandomRange(RotZ_Lmit.x, RotZ_Lmit.y);
        }

        // Resetting first keeps repeated enables from stacking rotations.
        transform.localRotation = Quaternion.identity;
        transform.Rotate(Temp);
	}
}
