/*
 * Keeps sound settings and, instead of producing audio, records the last effect requested. A
 * singleton loads on/off flags and 0–10 volumes from csKey storage on Awake, writing defaults on
 * the first run. Play stores the sound, its volume as a 0–1 fraction and a running count.
 * BgmVolume is recomputed whenever the music flag or value changes.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
	public enum SOUNDMENU
	{
		None = 0,
		Btn_Samll,
		Damage_Pc,
		Death_Pc,
		Death_Zombie_0,
		Door_Hit_Tree,
		HammerAttack,
		Heal,
		Jump,
		MoneyDeath,
		SpeechBubbleOpen,
		Upgread,
		ui_Count,

		// 총 발사음 : 20 + 총 번호.
		Gun_0 = 20,
		Gun_1 = 21,
		Gun_2 = 22,
		Gun_3 = 23,
		Gun_4 = 24,
		Gun_5 = 25,
		Gun_6 = 26,
	}

	public static Sound instance_;

	public static Sound Instance
	{
		get
		{
			// Reuses a Sound already in the scene, or creates an object named 0_Sound, and caches
			// it in instance_.
			if (instance_ == null)
			{
				instance_ = FindObjectOfType(typeof(Sound)) as Sound;
				if (instance_ == null)
				{
					GameObject go = new GameObject("0_Sound");
					instance_ = go.AddComponent(typeof(Sound)) as Sound;
				}
			}
			return instance_;
		}
	}

	// 사운드 장치가 없으므로 마지막으로 재생한 소리와 볼륨만 기록한다.
	public SOUNDMENU LastSound = SOUNDMENU.None;
	public float LastVolume;
	public int PlayCount;
	public float BgmVolume;

	private bool bSoundActive = true;
	private bool bBgmActive = true;
	private int SoundValue = 10;
	private int BgmValue = 10;

	void Awake()
	{
		Load();
	}

	void Load()
	{
		// 첫 실행 : 소리 켜짐, 볼륨 최대.
		if (csKey.GetInt("PP_SOUND_INIT") == 0)
		{
			// The Save calls only write storage, so the fields are filled by the reads below.
			csKey.SetInt("PP_SOUND_INIT", 1);
			SaveSoundActive(true);
			SaveBgmActive(true);
			SetSoundValue(10);
			SetBgmValue(10);
		}

		bSoundActive = csKey.GetInt("PP_SOUND_ACTIVE") == 1;
		bBgmActive = csKey.GetInt("PP_BGM_ACTIVE") == 1;
		SoundValue = csKey.GetInt("PP_SOUND_VALUE");
		BgmValue = csKey.GetInt("PP_BGM_VALUE");

		Bgm_Update();
	}

	public void Play(SOUNDMENU _sound)
	{
		// Skips the request when the effect is off or the volume is 0. For example, SoundValue 7
		// gives LastVolume 0.7.
		if (_sound == SOUNDMENU.None || !bSoundActive || SoundValue <= 0)
		{
			return;
		}

		LastSound = _sound;
		LastVolume = SoundValue * 0.1f;
		PlayCount++;
	}

	void Bgm_Update()
	{
		BgmVolume = bBgmActive ? BgmValue * 0.1f : 0f;
	}

	/// <summary>
	/// Clamps to the range 0 to 10, so 15 becomes 10 and -2 becomes 0.
	/// </summary>
	static int GetValue(int _value)
	{
		if (_value < 0)
		{
			return 0;
		}

		if (_value > 10)
		{
			return 10;
		}

		return _value;
	}

#region << 효과음 >>
	public bool GetSoundActive()
	{
		return bSoundActive;
	}

	/// <summary>
	/// Changes only the field; SaveSoundActive is what writes the setting to storage.
	/// </summary>
	public void SetSoundActive(bool _state)
	{
		bSoundActive = _state;
	}

	public void SaveSoundActive(bool _state)
	{
		csKey.SetInt("PP_SOUND_ACTIVE", _state ? 1 : 0);
	}

	public int GetSoundValue()
	{
		return SoundValue;
	}

	public void SetSoundValue(int _value)
	{
		SoundValue = GetValue(_value);
		csKey.SetInt("PP_SOUND_VALUE", SoundValue);
	}
#endregion

#region << 배경음 >>
	public bool GetBgmActive()
	{
		return bBgmActive;
	}

	public void SetBgmActive(bool _state)
	{
		// Like SetSoundActive it does not write storage, but it does update BgmVolume.
		bBgmActive = _state;
		Bgm_Update();
	}

	public void SaveBgmActive(bool _state)
	{
		csKey.SetInt("PP_BGM_ACTIVE", _state ? 1 : 0);
	}

	public int GetBgmValue()
	{
		return BgmValue;
	}

	public void SetBgmValue(int _value)
	{
		BgmValue = GetValue(_value);
		csKey.SetInt("PP_BGM_VALUE", BgmValue);
		Bgm_Update();
	}
#endregion
}
