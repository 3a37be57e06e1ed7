/*
 * Keeps a per-object copy of a background material and writes the light flag, light sizes and
 * player position into it. In the editor, Update rebuilds the copy if it is missing and rewrites
 * every value each frame. In play mode, Update only refreshes the position from Manager.
 */
using UnityEngine;

using XInputDotNetPure;

[ExecuteInEditMode]
public class LightValue : MonoBehaviour
{
	public bool Light;
	public Material BaseMtl;//基本となるマテリアル
	private Material InstantiateMtl;//実態（ゲームで使用するマテリアル
	public float LightSizeX = 1;
	public float LightSizeY = 1;
	public Vector3 PlayerPos = new Vector3();

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// In play mode the flag and sizes are written only through Init, which OnEnable runs.
		if (Application.isPlaying)
		{
			PlayerPos = Manager.Instance.GetPlayerPos();
			InstantiateMtl.SetFloat("_PosX",PlayerPos.x);
			InstantiateMtl.SetFloat("_PosY",PlayerPos.y+0.5f);
		}
		else
		{
			if(BaseMtl==null || InstantiateMtl==null)
			{
				Init();
			}
			SetValue();
		}
	}

	public void LightUpdate()
	{
	}

	public Material GetBaseMtl()
	{
		if(BaseMtl==null)
		{
			Init();
		}
		return BaseMtl;
	}
		
	public Material GetMtl()
	{
		if(InstantiateMtl==null)
		{
			Init();
		}
		return InstantiateMtl;
	}

	void OnEnable()
	{
		Init();
	}

	//マテリアルの受け取り
	private void Init()
	{
		var Rend = this.GetComponent<Renderer>();
		if(BaseMtl==null)
		{
			BaseMtl = Resources.Load("Fbx/Materials/Color_bg") as Material;
		}
		if(InstantiateMtl!=null)
		{
			// Destroy the previous copy before replacing it, so repeated enabling does not pile up
			// materials.
			DestroyImmediate(InstantiateMtl);
		}
		InstantiateMtl = new Material(BaseMtl);
		Rend.sharedMaterial = InstantiateMtl;
		Rend.material = InstantiateMtl;
		SetValue();
	}

	private void SetValue()
	{
		// The shader takes the flag as an int: true gives 1, false gives 0.
		InstantiateMtl.SetInt("_Light", Light?1:0);
		
		if(Application.isPlaying)
		{
			// In the editor the sizes keep whatever values were copied from BaseMtl.
			InstantiateMtl.SetFloat("_LightSizeX",Manager.Instance.GetLightSizeX());
			InstantiateMtl.SetFloat("_LightSizeY",Manager.Instance.GetLightSizeY());
		}

		InstantiateMtl.SetFloat("_PosX",PlayerPos.x);
		InstantiateMtl.SetFloat("_PosY",PlayerPos.y+1.0f);
	}
}
