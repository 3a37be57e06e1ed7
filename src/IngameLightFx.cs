/*
 * On each enable, hides any light it spawned before and takes a new one from the pool at
 * tm_AttachPoint, picking the pooled name by LightNum, which must be 0–3. On disable, it hides the
 * current light.
 */
using UnityEngine;

public class IngameLightFx : MonoBehaviour
{
	/// <summary>
	/// 연출에 쓰는 라이트 번호.
	/// </summary>
	public int LightNum = 0;

	public Transform tm_AttachPoint;

	private string[] SpawnLightName = {   "fx_Light_0", "fx_Light_1", "fx_Light_2", "fx_Light_3"};

	/// <summary>
	/// The spawn light.
	/// </summary>
	private GameObject go_SpawnLight;

    private void OnEnable()
    {
        if (go_SpawnLight != null)
        {
			go_SpawnLight.gameObject.SetActive(false);
        }

		go_SpawnLight = PoolManager.Instance.Show_ObjectPool_Go(SpawnLightName[LightNum], tm_AttachPoint.position);
    }

    private void OnDisable()
    {
		if (go_SpawnLight != null)
		{
			go_SpawnLight.gameObject.SetActive(false);
		}
    }
}
