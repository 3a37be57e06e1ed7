/*
 * Keeps one shared StageLevel in a static field, loaded from Resources on first use, and stores a
 * flag per stage in four lists chosen by a level index.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "Data", menuName = "CaldeVel/StageLevel", order = 1)]
public class StageLevel : ScriptableObject {
	private static StageLevel instance = null;
	public List<bool> Lv0 = new List<bool>();
	public List<bool> Lv1 = new List<bool>();
	public List<bool> Lv2 = new List<bool>();
	public List<bool> Lv3 = new List<bool>();

	/// <summary>
	/// Only the first call, or a call after a failed load, loads the "StageLevel" asset;
	/// Resources.Load returns null when that asset is missing.
	/// </summary>
	public static StageLevel GetInstance()
		{
			if( instance == null )
			{
				instance = Resources.Load<StageLevel>( "StageLevel" );
			}
			return instance;
		}
	
	/// <summary>
	/// When no instance is cached, a new empty one becomes the shared instance, so later
	/// GetInstance calls return it.
	/// </summary>
	public static void Save()
        {
            if( instance == null )
            {
				instance = ScriptableObject.CreateInstance<StageLevel>();
				Debug.Log( "New StageLevel" );
			}
			
		}
		
	/// <summary>
	/// _lv 0 to 3 picks a list, and any other value changes nothing; for example, Set(2, 5, true)
	/// writes Lv2[5], and _stage must already be a valid index or the list throws.
	/// </summary>
	public void Set( int _lv , int _stage , bool _state )
		{
			switch( _lv )
			{
			case 0 :
				Lv0[ _stage ] = _state;
              break;
			case 1 :
				Lv1[ _stage ] = _state;
				break;
			case 2 :
				Lv2[ _stage ] = _state;
				break;
			case 3 :
				Lv3[ _stage ] = _state;
				break;
			}
		}
}
