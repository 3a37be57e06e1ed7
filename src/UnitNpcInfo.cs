using UnityEngine;

/// <summary>
/// Pushes stage-scaled stats into the UnitNpc on this object every time it is enabled.
/// </summary>
public class UnitNpcInfo : MonoBehaviour
{
    [HideInInspector]private UnitNpc sc_UnitNpc;

    public bool Attack;
    public bool Hammer;
    public bool Jump;
    public bool Climb;

    public int[] EquipItem;

    //------------------------
    private float[] GunStat = new float[5];
    private float[] HammerStat = new float[5];
    private float[] ArmorStat = new float[5];

    public System.Collections.Generic.List<EnumList.ZOMBIETYPE> StrongList = new System.Collections.Generic.List<EnumList.ZOMBIETYPE>();

    private void OnEnable()
    {
        if (sc_UnitNpc == null)
        {
            sc_UnitNpc = GetComponent<UnitNpc>();
        }
        SetStat();
    }

    private void Update()
    {
    }

    /// <summary>
    /// 몹 생성시 초기화.
    /// </summary>
    public void SetStat()
    {
        // 엔피씨 장비 및 조작 방식
        SetInfo();
        // If the Zombie_Easy asset fails to load, SetInfo returns early and the previous array
        // values are applied.
        sc_UnitNpc.SetNpcState(Attack, Hammer, Jump, Climb);

        // 0번 무기 착용
        sc_UnitNpc.SetGunStat(0, EquipItem[0], GunStat);

        // 0번 해머 장착
        sc_UnitNpc.SetHammerStat(0, HammerStat);

        // 0번 갑옷 착용
        sc_UnitNpc.SetArmorStat(0, ArmorStat);
    }

    /// <summary>
    /// 몹 스텟 재조정
    /// </summary>
    private void SetInfo()
    {   // 데이터 불러오기
        // Stage level 2 gives LvPoint 6.
        int LvPoint = Manager.Instance.GetStageLv() * 3; // 몹 레벨 증가 데이터
        // Half the scene number, truncated: scene 7 reads Power[3], so Power needs an entry at
        // that index.
        int StagePoint = (int)(Info.GetLoadSceneNum(Manager.Instance.GetCurrentStageNum()) * 0.5f);

        UnitInfo _info = Resources.Load("Info/Zombie_Easy") as UnitInfo;
        if(_info == null)
        {
            return;
        }
        // 사격 최소 공격력
        GunStat[0] = Info.GetZombieLvPower(LvPoint * 1 , (int)_info.Power[StagePoint].x);

        // 사격 최대 공격력
        GunStat[1] = Info.GetZombieLvPower(LvPoint, (int)_info.Power[StagePoint].y);

        // 사격 사거리는 0.3유닛
        GunStat[2] = 0.3f;

        GunStat[3] = 200;
        GunStat[4] = 0.1f;

        // 해머 최소, 최대 공격력
        HammerStat[0] = Info.GetZombieLvPower(LvPoint * 1, (int)_info.Power[StagePoint].x);
        HammerStat[1] = Info.GetZombieLvPower(LvPoint * 1, (int)_info.Power[StagePoint].y);

        // 갑옷 체력
        ArmorStat[0] = Info.GetZombieLvPower(LvPoint, (int)_info.Power[StagePoint].y) * 25;
        // 방어력
        ArmorStat[1] = 0;

        // 강화 로드
        Strong_Init();
    }


    /// <summary>
    /// 몹의 능력치를 초기화 합니다.
    /// </summary>
    private void Strong_Init()
    {
        // 몹의 강화 요소를 반영합니다.
        for (int i = 0; i < StrongList.Count; i++)
        {
            // Applied in list order and stacking, so a duplicate entry applies twice.
            SetStrong(StrongList[i]);
        }
    }
    /// <summary>
    /// 몹의 공격력 증가
    /// </summary>
    /// <param name="_value"></param>
    private void Power_Add(int _value)
    {
        // Adding to both min and max keeps the damage spread the same.
        GunStat[0] += _value;
        GunStat[1] += _value;
        HammerStat[0] += _value;
        HammerStat[1] += _value;
    }

    /// <summary>
    /// 몹의 강화 타입을 매개변수로 받아, 실제 능력치를 강화합니다.
    /// </summary>
    /// <param name="_type"></param>
    private void SetStrong(EnumList.ZOMBIETYPE _type)
    {
        switch (_type)
        {
            // 체력 증가
            case EnumList.ZOMBIETYPE.Hp_0_1: ArmorStat[0] *= 1; break;
            case EnumList.ZOMBIETYPE.Hp_1_0: ArmorStat[0] *= 1; break;
            // The product is truncated to a whole value, e.g. 101 * 1.5 gives 151.
            case EnumList.ZOMBIETYPE.Hp_1_5: ArmorStat[0] = (int)(ArmorStat[0] * 1.5f); break;
            case EnumList.ZOMBIETYPE.Hp_2_0: ArmorStat[0] = (int)(ArmorStat[0] * 2.0f); break;
            case EnumList.ZOMBIETYPE.Hp_3_0: ArmorStat[0] = (int)(ArmorStat[0] * 3.0f); break;
            // 공격력 증가
            case EnumList.ZOMBIETYPE.Power_0_5: Power_Add(5); break;
            case EnumList.ZOMBIETYPE.Power_1_0: Power_Add(10); break;
            case EnumList.ZOMBIETYPE.Power_1_5: Power_Add(15); break;
            case EnumList.ZOMBIETYPE.Power_2_0: Power_Add(20); break;
        }
    }
}
