/*
 * A placed mine that drops from half a unit above its spawn point until it rests on background
 * collision, then rebuilds its trigger area there. It explodes when a zombie on its floor enters
 * that area. It can detonate BoomCount times, at least one second apart, and deactivates when the
 * count runs out or after 30 seconds. While the camera is within 2 units, a count icon is shown
 * and refreshed, and its handle UiNum is released on hide. Tm, FloorNum, Area_Init and
 * GetAreaEnter come from TriggerBase.
 */
using UnityEngine;

public class Item_Mine : TriggerBase {

    protected RaycastHit RayHit;
    public int Damage_Min, Damage_Max;
    public Transform tm_UiPos;

    public float AttackDist = 1;
    bool Death;
    int BlockNum;
    float BoomCheckTime;
    bool bMove;
    public int BoomCount = 1;
    int UiNum = -1;
    public string Fx_Boom;
    float UiShowTime=1;
    float LifeTime = 20;
    public void ShowMine(int _powerMin,int _powerMax,int _boomCount, Vector3 _startPos)
    {
        Vector3 Pos = _startPos;
        Pos.y += 0.5f;
        Tm.position = Pos;

        // Floor and area are first set at spawn height, then recomputed in Move once the mine
        // lands.
        FloorNum = Info.GetFloorNum(Tm.position.y);
        Area_Init();

        Damage_Min = _powerMin;
        Damage_Max = _powerMax;
        BoomCount = _boomCount;
        // Starting at 1 lets the first trigger fire without waiting. UiShowTime at -20 keeps the
        // icon off until landing raises it to 3.
        BoomCheckTime = 1.0f;
        UiShowTime = -20;
        UiNum = -1;
        bMove = true;
        gameObject.SetActive(true);
        LifeTime = 30;
    }

    private void OnDisable()
    {
        // Only an icon handle that was actually issued is released.
        if (UiNum >= 0)
        {
            Manager.Instance.HideIconMineCount(UiNum);
        }
    }

    void Update()
    {
        BoomCheckTime += Time.deltaTime;

        Move();
        
        run_BlockNumCheck();
        run_BoomCheck();
        run_Life_Update();


        run_ui_ShowMineCount();


    }

    void run_Life_Update()
    {
        LifeTime -= Time.deltaTime;

        if (LifeTime < 0.0f)
        {
            gameObject.SetActive(false);
            Manager.Instance.HideIconMineCount(UiNum);
        }
    }


    void run_ui_ShowMineCount()
    {
        if (PlayerCheck())
        {
            UiShowTime += Time.deltaTime;
            // The icon is updated at most once per 2 seconds of camera proximity, and the manager
            // returns the handle to keep for later updates and hiding.
            if (UiShowTime > 2)
            {
                UiShowTime = 0;
                UiNum=Manager.Instance.ShowIconMineCount(UiNum, tm_UiPos.position, BoomCount);
            }
        }
    }

    void run_BoomCheck()
    {
        if (BoomCheckTime < 1.0f)
            return;

        int Count = Manager.Instance.GetZombieCount();

        // The scan runs in list order and stops at the first zombie inside the area, so one frame
        // gives at most one explosion; resetting BoomCheckTime enforces the one-second gap.
        for (int i = 0; i < Count; i++)
        {
            if (Manager.Instance.ZombieList[i].FloorNum == FloorNum)
            {
                if (GetAreaEnter(Manager.Instance.GetZombiePos_Vector2(i)))
                {
                    OnBoom();
                    BoomCheckTime = 0;
                    break;
                }
            }
        }
    }

    void run_BlockNumCheck()
    {
        BlockNum = Manager.Instance.GetBlockNum(FloorNum, Tm.position.x);
    }

    void OnBoom()
    {
        int Count=Manager.Instance.GetZombieCount();
        for (int i = Count - 1; i > -1; i--)
        {
            if (Manager.Instance.ZombieList[i] == null)
            {
                continue;
            }


            if (Manager.Instance.ZombieList[i].FloorNum == FloorNum)
            {

                // Damage uses GetDist against AttackDist plus a block match, so a zombie that
                // triggered the mine is not hurt if its block differs.
                if (Manager.Instance.ZombieList[i].GetDist(Tm.position.x) < AttackDist)
                {
                    if (Manager.Instance.ZombieList[i].BlockNum == BlockNum)
                    {
                        int Dam = UnityEngine.Random.Range(Damage_Min, Damage_Max);
                        Manager.Instance.ZombieList[i].Damage(Tm.position.x, Dam, 0.3f);   
                    }
                }
            }
        }
        
        PoolManager.Instance.Show_Object(Fx_Boom, Tm.position);
        BoomCount--;
        Manager.Instance.OnCameraShake(EnumList.CAMERASHAKE.verystrong,true);

        // Example: BoomCount 3 gives three explosions, and after the third the icon is hidden and
        // the mine deactivates. Otherwise UiShowTime 3 makes the next nearby frame refresh the
        // count.
        if (BoomCount <= 0)
        {
            Manager.Instance.HideIconMineCount(UiNum);
            gameObject.SetActive(false);
            Death = true;
        }
        else
        {
            UiShowTime = 3;
        }
    }

    void Move()
    {
        if (!bMove)
            return;

        Vector3 Start= Tm.position;
        bool bDownCheck = true;

        // The mine falls at 1 unit per second until a downward ray on background layers lands
        // within 0.05 of its position.
        if (Physics.Raycast(Start, new Vector3(0, -1, 0), out RayHit, 10, Info.CollType_Bg))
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

        if (bDownCheck == false)
        {
            // Rebuilding the area at the resting spot keeps triggering aligned with where the mine
            // actually lies.
            Area_Init();

            UiShowTime = 3;

            bMove = false;

            FloorNum = Info.GetFloorNum(Tm.position.y);
            return;
        }

        transform.Translate(0, -1 * Time.deltaTime, 0);
    }

    bool PlayerCheck()
    {
        float playerx = Manager.Instance.GetCamaraPosX();
        float dist = Info.Distance(playerx, Tm.position.x);
        if (dist < 2.0f)
        {
            return true;
        }

        return false;
    }

}
