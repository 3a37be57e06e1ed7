/*
 * Holds a timed screenshot routine. While ScreenShot is set, each call adds frame time, and once
 * ShotTime passes it saves a PNG scaled by Size to the persistent data path.
 */
using UnityEngine;

public class Edit_ScreenShot : MonoBehaviour 
{
	public bool ScreenShot;
	public int Size;
	
	public float ShotTime = 0.5f;
	private float ScreenShotTime;
	
	void Start () {
		
	}
	
	void Update () 
	{
	}
	
	void Run_EditMode_ScreenShot()
	{
		if(!ScreenShot)
			return;
		
		ScreenShotTime += Time.deltaTime;
		 
		if(ScreenShotTime > ShotTime)
		{
			 string filename =Application.persistentDataPath+"/Screenshot"+System.DateTime.Now.Ticks+".png";
			 ScreenCapture.CaptureScreenshot(filename, Size);
			 
			ScreenShotTime=0.0f;
		}
	}
}
