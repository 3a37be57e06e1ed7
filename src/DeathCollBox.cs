/*
 * Kills every zombie whose collision box overlaps this box, checking every frame for a set
 * duration. OnDeathCollBox restarts the timer and enables the component, and Update disables it
 * once ShowTime passes EndTime. OnEnable takes the half-size from the BoxCollider along the chosen
 * axes.
 */
using UnityEngine;
using EnumList;

public class DeathCollBox : MonoBehaviour
{
    public AXIS X;
    public AXIS Y = AXIS.Y;

    private Vector2 AttackBoxSize;              // 충돌박스 사이즈의 1/2

    private float ShowTime;
    private float EndTime;                      // 충돌체 유지시간

    void Update()
    {
        ShowTime += Time.deltaTime;

        if (ShowTime > EndTime)
        {
            Active(false);
            return;
        }

        run_CollCheck();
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

        AttackBoxSize.x = size[(int)X] * 0.5f;
        AttackBoxSize.y = size[(int)Y] * 0.5f;
    }

    /// <summary>
    /// Builds a rectangle centred on the position and calls ZombieDamageKill on each zombie whose
    /// Manager box intersects it.
    /// </summary>
    void run_CollCheck()
    {
        Vector2 sc = transform.position;

        Vector2 min = new Vector2(sc.x - AttackBoxSize.x, sc.y - AttackBoxSize.y);
        Vector2 max = new Vector2(sc.x + AttackBoxSize.x, sc.y + AttackBoxSize.y);

        // 좀비 체크
        int zCount = Manager.Instance.GetZombieCount();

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
