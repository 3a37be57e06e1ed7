/*
 * Stores integers through PlayerPrefs, turns strings into Base64 by a repeating-key XOR and back,
 * and counts seconds since a first call per enum member.
 */
using UnityEngine;
using System;
using System.Text;

public static class csKey
{
	/// <summary>
	/// Each member name forms a PlayerPrefs key in GetVideoTime, so renaming one drops its stored
	/// start.
	/// </summary>
	public enum VIDETIMELIST
	{
		StartReset
	}

	// 세이브 문자열 암호 키.
	private static readonly byte[] Key = Encoding.UTF8.GetBytes("CaldeVel_ZombieShooter");

	// 시간 저장 기준 (초).
	private static readonly DateTime BaseTime = new DateTime(2017, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static void SetInt(string _key, int _value)
	{
		PlayerPrefs.SetInt(_key, _value);
	}

	public static int GetInt(string _key)
	{
		return PlayerPrefs.GetInt(_key);
	}

	public static string encrypt(string _data)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(_data);

		return Convert.ToBase64String(Xor(bytes));
	}

	public static string decrypt(string _data)
	{
		if (string.IsNullOrEmpty(_data))
		{
			return string.Empty;
		}

		byte[] bytes = Convert.FromBase64String(_data);

		return Encoding.UTF8.GetString(Xor(bytes));
	}

	private static byte[] Xor(byte[] _bytes)
	{
		for (int i = 0; i < _bytes.Length; i++)
		{
			// Changes the array in place; XOR applied twice restores it, which is how decrypt
			// undoes encrypt.
			_bytes[i] ^= Key[i % Key.Length];
		}

		return _bytes;
	}

	/// <summary>
	/// 시간 기록 후 흐른 시간 (초). 처음 부를 때 지금을 기록한다.
	/// </summary>
	public static int GetVideoTime(VIDETIMELIST _type)
	{
		string key = "VIDEOTIME_" + _type.ToString();
		int now = GetNowTime();
		int start = GetInt(key);

		// Nothing stored reads as 0, and a start after now means the clock went back: both restart
		// the count, so this call returns 0.
		if (start <= 0 || start > now)
		{
			start = now;
			SetInt(key, start);
		}

		return now - start;
	}

	private static int GetNowTime()
	{
		return (int)(DateTime.UtcNow - BaseTime).TotalSeconds;
	}
}
