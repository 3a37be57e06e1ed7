/*
 * Draws the editor icon ImgName at the object with z set to -2, when the name has two or more
 * characters.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour 
{
    public string ImgName = string.Empty;
    void OnDrawGizmos()
    {
        if (ImgName.Length > 1)
        {
            Vector3 pos = transform.position;
            pos.z = -2;
            Gizmos.DrawIcon(pos, ImgName, true);
        }
    }
}
