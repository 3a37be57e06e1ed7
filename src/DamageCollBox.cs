/*
 * Applies one timed hit from a box-shaped area. Set arms it, and Update counts time until the
 * delay passes. OnHit then runs once and tests the box against the player and NPCs, or against
 * every zombie, depending on TargetType. The half-size comes from the BoxCollider in OnEnable, and
 * all positions and damage calls go through Manager.Instance.
 */
using UnityEngine;
using EnumList;

public class DamageCollBox : MonoBehaviour
{
    /// <summary>
    /// Minimum and maximum damage; when rolled in OnHit, both ends are included.
    /// </summary>
    public int[] Power = new int[2];

    public UNITTYPE TargetType;

    public AXIS X;
    public AXIS Y = AXIS.Y;

    private Vector2 AttackBoxSize;              // 충돌박스 사이즈의 1/2

    private float ShowTime;
    private float EndTime;                      // 충돌체 유지시간

    /// <summary>
    /// Set once OnHit has run; it stops further timing and hits until Set clears it.
    /// </summary>
    private bool bHit;

    void Update()
    {
        // Deactivates the box once it is farther than Info.ZombieHideDist to the left of the
        // player; the rest of this Update still runs this frame.
        if (GetDist(Manager.Instance.GetPlayerPosX()) < -Info.ZombieHideDist)
        {
            gameObject.SetActive(false);
        }
        if (bHit)
            return;

        ShowTime += Time.deltaTime;

        if (ShowTime > EndTime)
        {
            OnHit();
        }
    }

    public void Set(float _hitTime, int _powerMin, int _powerMax)
    {
        bHit = false;
        ShowTime = 0f;

        EndTime = _hitTime;                         // 충돌체 유지시간

        Power[0] = _powerMin;
        Power[1] = _powerMax;
    }

    /// <summary>
    /// Only the hit time and power range are used; the direction and speed are not read.
    /// </summary>
    public void Set(DIR _dir, float _speed, float _hitTime, int _powerMin, int _powerMax)
    {
        Set(_hitTime, _powerMin, _powerMax);
    }


    public float GetDist(float _x)
    {
        return transform.position.x - _x;
    }

    public void Active(bool _state)
    {
        enabled = _state;
    }

    public void OnDeathCollBox(float _time)
    {
        ShowTime = 0f;
        EndTime = _time;
        Active(true);
    }

    void OnEnable()
    {
        Vector3 size = GetComponent<BoxCollider>().size;

        // (int)X and (int)Y pick components of the collider size, so with indices 0 and 1 a size
        // of (2, 4, 1) gives half-extents (1, 2).
        AttackBoxSize.x = size[(int)X] * 0.5f;
        AttackBoxSize.y = size[(int)Y] * 0.5f;
    }
    void OnHit()
    {
        bHit = true;

        Vector2 sc = transform.position;

        Vector2 min = new Vector2(sc.x - AttackBoxSize.x, sc.y - AttackBoxSize.y);
        Vector2 max = new Vector2(sc.x + AttackBoxSize.x, sc.y + AttackBoxSize.y);



        DIR dir = DIR.Right;

        if (TargetType == UNITTYPE.Player || TargetType == UNITTYPE.Npc)
        {
            // 플레이어 또는 npc 무기 체크
            Vector4 size = Manager.Instance.GetPlayerCollBoxSize();

            if (Info.GetBoxColl(min, max, new Vector2(size.x, size.y), new Vector2(size.z, size.w)))
            {
                // dir is Left when the player stands to the right of the box centre, otherwise
                // Right.
                dir = Manager.Instance.GetPlayerPosX() > sc.x ? DIR.Left : DIR.Right;
                // Random.Range with ints excludes the upper bound, hence the +1: Power {5, 8}
                // rolls 5 to 8.
                int power = Random.Range(Power[0], Power[1] + 1);
                Manager.Instance.Damage(power, dir);
            }

            // Walks NPC types 0 and 1 and every NPC of each, damaging those whose box overlaps.
            for (int i = 0; i < 2; i++)
            {
                NPCTYPE type =(NPCTYPE) i;
                int npcCount = Manager.Instance.GetNpcCount(type);

                for (int n = 0; n < npcCount; n++)
                {
                    size = Manager.Instance.GetCollBoxSize(type, n);

                    dir = Manager.Instance.GetNpcPosX(type, n) > sc.x ? DIR.Left : DIR.Right;

                    if (Info.GetBoxColl(min, max, new Vector2(size.x, size.y), new Vector2(size.z, size.w)))
                    {
                        int power = Random.Range(Power[0], Power[1] + 1);
                        Manager.Instance.NpcDamage(type,n,power, dir);
                    }
                }
            }
        }
        else
        {
            // 좀비 체크
            int zCount = Manager.Instance.GetZombieCount();

            // Every overlapping zombie is passed to ZombieDamageKill, with no power roll.
            for (int i = 0; i < zCount; i++)
            {
                Vector4 size = Manager.Instance.GetZombieCollBoxSize(i);

                if (Info.GetBoxColl(min, max, new Vector2(size.x, size.y), new Vector2(size.z, size.w)))
                {
                    Manager.Instance.ZombieDamageKill(i);
                }
            }
        }
    }
}
