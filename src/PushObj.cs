/*
 * A pushable object that shows a push icon while the camera is within IconShowDist and moves
 * sideways when MoveCheck is called with a direction. MoveCheck casts a horizontal ray from just
 * above the object's base. It refuses to move if a BG_COLL-tagged hit lies at or inside the
 * collider edge on that side; otherwise it translates at 0.3 units per second. Area_Init, run from
 * Awake, derives those edge offsets from the BoxCollider.
 */
using UnityEngine;

public class PushObj : MonoBehaviour
{
    public BoxCollider CollBox;
    Vector2 CollBoxPos;
    float CollBoxY;

    Transform Tm;

    public Transform tm_Ui_IconPos;
    int IconNum=-1;
    public float IconShowDist=1.5f;
    public float UpUnitCheckPos=1;
    private void Awake()
    {
        Tm = transform;
        Area_Init();
    }
    private void OnDisable()
    {
        IconHide();
    }

    void Update()
    {
        PlayerCheck();
    }

    void PlayerCheck()
    {
        float playerx = Manager.Instance.GetCamaraPosX();
        float dist = Info.Distance(playerx, Tm.position.x);
        if (dist < IconShowDist)
        {
            // The current handle is passed in and the returned one kept, so later calls and
            // IconHide refer to the same icon.
            IconNum = Manager.Instance.ShowIcon(EnumList.BTNLIST.btn_Push, IconNum, tm_Ui_IconPos.position);
        }
        else
        {
            IconHide();
        }
    }

    void IconHide()
    {
        // Resetting to -1 makes repeated hides, such as from OnDisable, do nothing.
        if (IconNum >= 0)
        {
            Manager.Instance.IconHide(EnumList.BTNLIST.btn_Push, IconNum);
            IconNum = -1;
        }
    }

    public float MoveCheck(EnumList.DIR _dir)

    {
        RaycastHit hit;

        float MoveSpeed = 0.3f;
        Vector3 Start = Tm.position;
        Start.y += 0.03f;

        for (int i = 0; i < 1; i++)
        {


            if (i == 0)
            {
                Start.y = Tm.position.y + 0.03f;
            }
            else
            {
                Start.y = Tm.position.y + UpUnitCheckPos;
            }



            if (Physics.Raycast(Start, new Vector3(Info.GetRaydirInt(_dir, false), 0, 0), out hit, 10))
            {
                if (hit.transform.CompareTag("BG_COLL"))
                {
                    if (_dir == EnumList.DIR.Left)
                    {
                        // Moving left is blocked when the wall hit is at or inside the left edge,
                        // pivot minus CollBoxPos.x; the right side uses pivot plus CollBoxPos.y.
                        if (hit.point.x >= Tm.position.x - CollBoxPos.x)
                        {
                            return 0;
                        }
                    }
                    else if (_dir == EnumList.DIR.Right)
                    {
                        if (hit.point.x <= Tm.position.x + CollBoxPos.y)
                        {
                            return 0;
                        }
                    }
                }
            }
        }

        Move(_dir, MoveSpeed);



        // Returns 0 when blocked and 0.3 after a move.
        return MoveSpeed;
    }

    void Move(EnumList.DIR _dir, float _speed)
    {
        Tm.Translate(_speed * Info.GetRaydirInt(_dir, false) * Time.deltaTime, 0, 0);
    }

    void Area_Init()
    {
        float xsize = CollBox.size.x * 0.5f;
        Vector3 tempcenter = CollBox.center;

        // These are edge distances from the pivot in local units. Size.x 2 with center.x 0.2 gives
        // 0.8 to the left edge and 1.2 to the right.
        CollBoxPos.x = xsize - tempcenter.x;
        CollBoxPos.y = xsize + tempcenter.x;
        // This is the box bottom plus 0.05.
        CollBoxY = tempcenter.y - CollBox.size.y * 0.5f+0.05f;
    }
}
