/*
 * A thrown explosive that slides sideways in its direction while falling. It stops when it lands
 * on background collision or passes the nearest wall ahead. It then explodes at once if it was
 * armed for impact, or otherwise when its one-second fuse runs out. ShowBoom, or ShowGrenade for a
 * straight drop with no impact detonation, arms each reused instance. Update then drives Move,
 * refreshes floor and block numbers and fires OnBoom. OnBoom damages nearby zombies and
 * deactivates the object.
 */
using UnityEngine;

public class Item_Boom : MonoBehaviour
{
    public float MoveSpeed = 5;
    public float DownSpeed = 5;
    float Speed = 5;
    bool bMove = true;
    public float AttackDist = 2;
    EnumList.DIR Dir = EnumList.DIR.Right;
    Transform Tm;
    protected RaycastHit RayHit3D;
    protected RaycastHit2D RayHit;
    public string fx_Boom;
    float BoomDelay;
    int PowerMin;
    int PowerMax;
    int BlockNum;
    int FloorNum;

    bool CollBoom;
    float CollPosX;
    bool bDeath;

    private void Awake()
    {
        Tm = transform;
    }

    public void ShowGrenade(int _powerMin,int _powerMax,Vector3 _pos)
    {
        ShowBoom(EnumList.DIR.None,_powerMin, _powerMax, _pos, false);
    }

    public void ShowBoom(EnumList.DIR _dir,int _powerMin, int _powerMax, Vector3 _pos,bool _collBoom)
    {
        // CollPosX is the farthest x the bomb may travel. It starts 100 units ahead in the
        // direction of motion and is later pulled in by side rays in Move; with DIR.None it stays
        // 0 and is never compared.
        CollPosX = 0;
        if (_dir == EnumList.DIR.Right)
        {
            CollPosX = _pos.x + 100;
        }
        else if (_dir == EnumList.DIR.Left)
        {
            CollPosX = _pos.x - 100;
        }

        Dir = _dir;
        Tm.position = _pos;
        BoomDelay = 0;
        bMove = true;
        bDeath = false;
        CollBoom = _collBoom;

        PowerMin = _powerMin;
        PowerMax = _powerMax;
    }
    private void Update()
    {
        Move();

        // The fuse counts from arming, even while the bomb is still moving, so OnBoom fires after
        // 1 second whether or not it has landed.
        BoomDelay += Time.deltaTime;

        // Floor and block are refreshed every frame, so OnBoom compares zombies against the bomb's
        // current spot.
        run_FloorNumCheck();
        run_BlockNumCheck();

        if (BoomDelay > 1.0f)
        {
            OnBoom();
        }

    }

    void run_FloorNumCheck()
    {
        FloorNum = Info.GetFloorNum(Tm.position.y);
    }
    void run_BlockNumCheck()
    {
        BlockNum = Manager.Instance.GetBlockNum(FloorNum, Tm.position.x);
    }
    void OnBoom()
    {
        // bDeath is set on the first explosion and reset only by ShowBoom, so a repeat call only
        // deactivates and never deals damage twice.
        if (bDeath)
        {
            gameObject.SetActive(false);
            return;
        }

        bDeath = true;
        int Count = Manager.Instance.GetZombieCount();
        int floor = Info.GetFloorNum(Tm.position.y);

        for (int i = Count - 1; i >= 0; i--)
        {
            if (floor == Manager.Instance.ZombieList[i].FloorNum)
            {
                // Integer Random.Range excludes its upper bound, so damage falls in PowerMin to
                // PowerMax-1, rolled separately for each zombie on the floor.
                int Dam = UnityEngine.Random.Range(PowerMin, PowerMax);
                float Dist;
                
                Dist = Mathf.Abs(Manager.Instance.ZombieList[i].GetDist(Tm.position.x));
                
                // A zombie is hit only when all three match: same floor, horizontal distance under
                // AttackDist, and the same block as the bomb.
                if (Dist < AttackDist)
                {
                    if (Manager.Instance.ZombieList[i].BlockNum == BlockNum )
                    {
                        Manager.Instance.ZombieList[i].Damage(Tm.position.x, Dam, 0.3f);
                    }   
                }
            }
        }

        PoolManager.Instance.Show_Object(fx_Boom, Tm.position);
        Manager.Instance.OnCameraShake(EnumList.CAMERASHAKE.verystrong, true);
        gameObject.SetActive(false);
    }

    void Move()
    {
        if (!bMove)
            return;

        Vector3 Start = Tm.position;
        bool bDownCheck = true;

        // Grounded test: the downward 2D ray must hit background within 0.05 of the bomb's y. With
        // no hit at all, the bomb keeps falling.
        RayHit = Physics2D.Raycast(Start, new Vector3(0, -1, 0), 10, Info.CollType_Bg);

        if (RayHit)
        {
            if (RayHit.point.y > Start.y - 0.05f && RayHit.point.y < Start.y + 0.05f)
            {
                bDownCheck = false;
            }
            else
            {
                bDownCheck = true;
            }
        }

        if (bDownCheck)
        {
            // While airborne, a 10-unit 3D side ray pulls CollPosX in to the nearest wall hit.
            // Example: moving right from x=3 with CollPosX 103, a hit at x=5 sets CollPosX to 5,
            // and once x exceeds 5 the bomb stops.
            if (Physics.Raycast(Start, new Vector3(Info.GetRaydirInt(Dir, false), 0, 0), out RayHit3D, 10.0f))
            {
                if (Dir == EnumList.DIR.Right)
                {
                    if (CollPosX > RayHit3D.point.x)
                    {
                        CollPosX = RayHit3D.point.x;
                    }
                }
                else if (Dir == EnumList.DIR.Left)
                {
                    if (CollPosX < RayHit3D.point.x)
                    {
                        CollPosX = RayHit3D.point.x;
                    }
                }
            }
            
            
            if (Dir == EnumList.DIR.Right)
            {
                if (CollPosX < Start.x)
                {
                    bDownCheck = false;
                }
            }
            else if (Dir == EnumList.DIR.Left)
            {
                if (CollPosX > Start.x)
                {
                    bDownCheck = false;
                }
            }
            else
            {
                bDownCheck = true;
            }
        }

        // bMove stays false until the next ShowBoom. Impact bombs explode here; the others wait
        // for the fuse.
        if (bDownCheck == false)
        {
            bMove = false;
            if (CollBoom)
            {
                OnBoom();
            }
            
            return;
        }


        if (Dir == EnumList.DIR.None)
        {
            transform.Translate(0, -DownSpeed * Time.deltaTime, 0);
            return;
        }

        // Horizontal motion uses the same x factor as the side ray, so travel and the wall check
        // share one direction; both axes scale by deltaTime.
        transform.Translate(Info.GetRaydirInt(Dir, false) * MoveSpeed * Time.deltaTime, -DownSpeed * Time.deltaTime, 0);
    }
}
