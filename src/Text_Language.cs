using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 언어 시트. 시트 한 줄이 한 문장 (영어, 중국어 간체, 일본어, 러시아어).
/// </summary>
public class Text_Language : ScriptableObject
{
	public List<Sheet> sheets = new List<Sheet>();

	[System.SerializableAttribute]
	public class Sheet
	{
		public string name = string.Empty;
		public List<Param> list = new List<Param>();
	}

	[System.SerializableAttribute]
	public class Param
	{
		public string English;
		public string ChineseSimplified;
		public string Japan;
		public string Russian;
	}
}
