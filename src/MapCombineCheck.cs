/*
 * Sorts a level's tagged scene objects into numbered container objects, one per 8-unit slice along
 * x, and during play keeps only the three containers around the player's block active in each of
 * the four container lists. The same x slicing drives a raycast scan that splits each of four
 * floors into x intervals ("blocks"), which callers can look up with GetBlockNum and merge with
 * OnBlockCombine. Check, Star_Check, CashBox_Check and GetCombineCheck fill the serialized lists.
 * At runtime, Init reads those lists to number the stars, pick which cash box to show and run each
 * MapCombine, and Update then switches containers on and off.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class MapCombineCheck : MonoBehaviour {

    // 좀비들
    public int ZombieCount = 0;

    /// <summary>
    /// Only reset to 0 in OnBlockCheck; nothing else reads it.
    /// </summary>
    int RayLoopEnd = 0;

    // 결합할 오브젝트
    public List<GameObject> Combine_Back_List = new List<GameObject>();
    /// <summary>
    /// Each container list holds parents named "&lt;prefix&gt;@&lt;number&gt;". ShowMap_Block
    /// treats a container's position in its list as its slice number.
    /// </summary>
    public List<GameObject> Combine_Wall_List = new List<GameObject>();
    public List<GameObject> Combine_Obj_List = new List<GameObject>();

    // 콜리젼
    public List<GameObject> Bg_Coll_List = new List<GameObject>();

    // 별
    public Star[] StarList = new Star[3];
    /// <summary>
    /// Parallel to StarList: entry i is the x-order rank Star_Check computed for StarList[i].
    /// </summary>
    public int[] StarNumList = new int[3] { 0, 1, 2 };

    // 잠금
    public List<Trigger_CashBox> CashBoxList = new List<Trigger_CashBox>();

    // CombineCheck
    public List<MapCombine> sc_MapCombineList = new List<MapCombine>();

    /// <summary>
    /// Last index passed to OnShowMap. It starts at -10 so the first real call is not skipped by
    /// the unchanged-value check.
    /// </summary>
    int ShowNum = -10;
    /// <summary>
    /// Per-type zombie counts, indexed by ZombiePoint.ZombieNum, so that value has to lie in 0..9.
    /// </summary>
    private int[] ZombieCountList = new int[10];

    // 블록 List
    public List<Vector2> FloorBlockList_0 = new List<Vector2>();
    /// <summary>
    /// Each Vector2 is one block on that floor: x is the start and y is the end, with 100 used as
    /// the open end of the last block.
    /// </summary>
    public List<Vector2> FloorBlockList_1 = new List<Vector2>();
    public List<Vector2> FloorBlockList_2 = new List<Vector2>();
    public List<Vector2> FloorBlockList_3 = new List<Vector2>();

    // Init
    public void Init()
    {
        // Stars and cash boxes are set up from the serialized lists before the combines run. All
        // collision containers are then switched off; Update's OnShowMap turns the ones near the
        // player back on.
        StarNum_Init();

        CashBox_Init();

        OnCombine();

        for (int i = 0; i < Bg_Coll_List.Count; i++)
        {
            Bg_Coll_List[i].SetActive(false);
        }
    }

    /// <summary>
    /// Needs at least four collision containers. Turning indices 1 to 3 off and back on puts them
    /// and their children through a disable/enable cycle, even if they were already active.
    /// </summary>
    public void OnGamePlayStart()
    {
        Bg_Coll_List[1].SetActive(false);
        Bg_Coll_List[1].SetActive(true);
        Bg_Coll_List[2].SetActive(false);
        Bg_Coll_List[2].SetActive(true);
        Bg_Coll_List[3].SetActive(false);
        Bg_Coll_List[3].SetActive(true);
    }

    private void OnEnable()
    {
    }

    // 체크
    public void OnCheck()
    {
        // Registering with Manager only happens in play mode, so editor-time calls leave Manager
        // untouched.
        if (Application.isPlaying == true)
        {
            // 플레이중일 때
            Manager.Instance.sc_MapCombineCheck = this;
        }
        else
        {
            // 에디터일 때
        }
    }

    // 업데이트
    private void Update()
    {
        // ExecuteInEditMode also runs Update in the editor, where container visibility must not be
        // changed.
        if (Application.isPlaying == false)
            return;

        int t_BlockNum = Manager.Instance.GetPlayerBlockNum(); // 플레이어 위치
        // The player's block number is shifted by 2, the same offset GetParentNum adds to
        // container numbers.
        OnShowMap(t_BlockNum + 2);
    }

    // 맵 켜고 끄기
    void OnShowMap(int _n)
    {
        // Rebuilding the window only when the index changes avoids calling SetActive on every
        // container each frame.
        if (ShowNum == _n)
            return;

        ShowNum = _n;

        int[] t_showNum = new int[3];
        for (int i = 0; i < t_showNum.Length; i++)
        {
            // Window of three indices centred on ShowNum. For example, ShowNum 5 gives 4, 5 and 6,
            // and every other container is switched off.
            t_showNum[i] = ShowNum - 1 + i;
        }

        ShowMap_Block(ref Combine_Back_List, t_showNum);
        ShowMap_Block(ref Combine_Wall_List, t_showNum);
        ShowMap_Block(ref Combine_Obj_List,t_showNum);
        ShowMap_Block(ref Bg_Coll_List, t_showNum);
    }

    // 맵 켜고 끄기
    void ShowMap_Block(ref List<GameObject> _refList, int[] _showNum)
    {
        // Compares the list position, not the number in the container's name, so the two agree
        // only while the list holds every number from 0 upward without gaps, as CreateParentGo
        // builds it.
        for (int i = 0; i < _refList.Count; i++)
        {
            bool t_active = false;
            for (int j = 0; j < _showNum.Length; j++)
            {
                if (i == _showNum[j])
                {
                    t_active = true;
                }
            }
            _refList[i].SetActive(t_active);
        }
    }

    // 위치로 부모 번호 받기
    int GetParentNum(Vector3 _pos)
    {
        // Integer cast truncates toward zero. For example, x 20 gives 2 + 2 = 4, x -3 gives 0 + 2
        // = 2, and x -8 gives -1 + 2 = 1.
        return (int)(_pos.x / 8f) + 2;
    }

    // 부모에 넣고 부모 위치 정리
    void AddParentTm(GameObject _parentGo, GameObject _currentGo, int _num)
    {
        // Setting a transform's parent keeps its world position, so the children are detached
        // before the parent moves to x = 8 * _num and reattached afterwards. Without this they
        // would be dragged along. Example: _num 4 puts the parent at x 32.
        List<GameObject> t_childList = new List<GameObject>();
        for (int i = 0; i < _parentGo.transform.childCount; i++)
        {
            t_childList.Add(_parentGo.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < t_childList.Count; i++)
        {
            t_childList[i].transform.parent = null;
        }

        _parentGo.transform.position = new Vector3(8 * _num, 0, 0);
        _currentGo.transform.parent = _parentGo.transform;

        for (int i = 0; i < t_childList.Count; i++)
        {
            t_childList[i].transform.parent = _parentGo.transform;
        }
    }

    // 부모 전체 만들기
    void CreateParentGo()
    {
        // 리스트 초기화
        Combine_Back_List.Clear();
        // Rebuilds all four lists with containers 0 through 11, reusing any container already in
        // the scene, so the list position always equals the container number.
        Combine_Wall_List.Clear();
        Combine_Obj_List.Clear();
        Bg_Coll_List.Clear();

        // 부모 리스트 만들기
        int t_maxNum = 12;
        for (int i = 0; i < t_maxNum; i++)
        {
            string t_objParent = "Combine_Obj@";
            string t_wallParent = "Combine_Wall@";
            string t_collParent = "BG_Coll@";
            string t_backParent = "Combine_Back@";

            {                 // 부모가 없다면 Create
                // 리스트에 넣기
                Combine_Obj_List.Add(
                       GetParent(t_objParent, i));

                Combine_Wall_List.Add(
                        GetParent(t_wallParent, i));

                Bg_Coll_List.Add(
                        GetParent(t_collParent, i));

                Combine_Back_List.Add(
                        GetParent(t_backParent, i)); // 부모가 없다면 Create
            }// 리스트에 넣기
        }


    }

    // CombineCheck
    void OnCombine()
    {
        // Runs MapCombine.OnCombine on each component collected by GetCombineCheck, in list order.
        int t_all = sc_MapCombineList.Count;
        for (int i = 0; i < t_all; i++)
        {
            sc_MapCombineList[i].OnCombine();
        }
    }

    // 컴포넌트 체크
    void GetCombineCheck()
    {
        // Only direct children of this object are searched; MapCombine components deeper in the
        // hierarchy are not collected.
        sc_MapCombineList.Clear();

        int t_all = this.transform.childCount;
        for (int i = 0; i < t_all; i++)
        {
            MapCombine t_sc = this.transform.GetChild(i).GetComponent<MapCombine>();
            if (t_sc != null)
            {
                sc_MapCombineList.Add(t_sc);
            }
        }
    }

    // 부모 받아오거나 생성하기
    GameObject GetParent(string _parentName, int _num)
    {
        // GameObject.Find looks through the whole scene, so an existing container with this name
        // is reused wherever it sits. Only a newly created one is placed under this object with
        // identity local rotation and unit scale.
        GameObject t_parentGo = GameObject.Find(_parentName + _num);
        if (t_parentGo == null)
        {
            t_parentGo = new GameObject(_parentName + _num);
            t_parentGo.transform.parent = this.transform;
            t_parentGo.transform.localRotation = Quaternion.identity; 
            t_parentGo.transform.localScale = Vector3.one; 
        }

        // Collision and "none" containers must not carry a MapCombine; every other container gets
        // one. A MapCombine found on a collision or "none" container is only logged, not removed.
        if ((_parentName.Contains("BG_Coll") == false) &&
            (_parentName.Contains("BG_None") == false))
        {
            if (t_parentGo.GetComponent<MapCombine>() == null)
            {
                t_parentGo.AddComponent<MapCombine>();
            }
        }
        else
        {
            if (t_parentGo.GetComponent<MapCombine>() != null)
            {
                Debug.Log("MapCombine : Error " + t_parentGo.name); 
            }
        }
        // The GROUP tag is what lets Check's filters recognise objects that already sit in a
        // container.
        t_parentGo.tag = "GROUP"; 

        return t_parentGo;
    }

    // 체크
    void Check()
    {
        // Clears the counts so that repeated checks do not add up.
        ZombieCount = 0;
        ZombieCountList = new int[ZombieCountList.Length];

        // Obj
        string t_tag = "BG_OBJ";
        GameObject[] t_go0 = GameObject.FindGameObjectsWithTag(t_tag);
        for (int i = 0; i < t_go0.Length; i++)
        {
            // An object nested under anything other than a GROUP container is skipped, so only
            // root objects and objects already in a container are (re)sorted. An object moved to
            // another slice therefore moves to the matching container on the next check.
            if (t_go0[i].transform.parent != null)
            {
                if (t_go0[i].transform.parent.CompareTag("GROUP") == false)
                {
                    continue;
                }
            }

            int t_parentNum0 = GetParentNum(t_go0[i].transform.position);

            GameObject t_parentGo = GetParent("Combine_Obj@", t_parentNum0); 
            if (Combine_Obj_List.Contains(t_parentGo) == false)
            {               Combine_Obj_List.Add(t_parentGo);            }

            AddParentTm(t_parentGo, t_go0[i], t_parentNum0); 
        }


        // Wall
        t_tag = "BG_WALL";
        GameObject[] t_go1 = GameObject.FindGameObjectsWithTag(t_tag);
        for (int i = 0; i < t_go1.Length; i++)
        {
            if (t_go1[i].transform.parent != null)
            {
                if (t_go1[i].transform.parent.CompareTag("GROUP") == false)
                {
                    continue;
                }
            }

            int t_parentNum1 = GetParentNum(t_go1[i].transform.position);

            GameObject t_parentGo = GetParent("Combine_Wall@", t_parentNum1);
            if (Combine_Wall_List.Contains(t_parentGo) == false)
            { Combine_Wall_List.Add(t_parentGo); }

            AddParentTm(t_parentGo, t_go1[i], t_parentNum1);
        }

        // Back
        t_tag = "BG_BACK";
        GameObject[] t_go2 = GameObject.FindGameObjectsWithTag(t_tag);
        for (int i = 0; i < t_go2.Length; i++)
        {
            if (t_go2[i].transform.parent != null)
            {
                if (t_go2[i].transform.parent.CompareTag("GROUP") == false)
                {
                    continue;
                }
            }

            int t_parentNum2 = GetParentNum(t_go2[i].transform.position);

            GameObject t_parentGo = GetParent("Combine_Back@", t_parentNum2);
            if (Combine_Back_List.Contains(t_parentGo) == false)
            { Combine_Back_List.Add(t_parentGo); }

            AddParentTm(t_parentGo, t_go2[i], t_parentNum2);
        }

        // BG_COLL
        t_tag = "BG_COLL";
        GameObject[] t_go3 = GameObject.FindGameObjectsWithTag(t_tag);
        for (int i = 0; i < t_go3.Length; i++)
        {
            if (t_go3[i].transform.parent != null)
            {
                if (t_go3[i].transform.parent.CompareTag("GROUP") == false)
                {
                    continue;
                }
            }

            // Collision objects have their local rotation reset before they are counted and
            // parented.
            t_go3[i].transform.localRotation = Quaternion.identity;

            if (t_go3[i].name.Contains("money0") == true)
            {
                t_go3[i].transform.GetChild(0).name = "mesh_money0"; 
            }

            // Zombies are counted from collision-tagged objects only, so spawn points with other
            // tags are not counted.
            ZombieCount_Check(t_go3[i]); 

            int t_parentNum3 = GetParentNum(t_go3[i].transform.position); 
            GameObject t_parentGo = GetParent("BG_Coll@", t_parentNum3);
            if (Bg_Coll_List.Contains(t_parentGo) == false)
            { Bg_Coll_List.Add(t_parentGo); }
            AddParentTm(t_parentGo, t_go3[i], t_parentNum3);
        }

        // BG_COLL_PUSH
        t_tag = "BG_COLL_PUSH";
        GameObject[] t_go4 = GameObject.FindGameObjectsWithTag(t_tag);
        for (int i = 0; i < t_go4.Length; i++)
        {
            if (t_go4[i].transform.parent != null)
            {
                if (t_go4[i].transform.parent.CompareTag("GROUP") == false)
                {
                    continue;
                }
            }

            // Push and climb objects share the BG_Coll containers with plain collision objects,
            // but skip the rotation, rename and zombie steps.
            int t_parentNum3 = GetParentNum(t_go4[i].transform.position);
            GameObject t_parentGo = GetParent("BG_Coll@", t_parentNum3);
            if (Bg_Coll_List.Contains(t_parentGo) == false)
            { Bg_Coll_List.Add(t_parentGo); }
            AddParentTm(t_parentGo, t_go4[i], t_parentNum3);
        }

        t_tag = "CLIMB";
        GameObject[] t_go5 = GameObject.FindGameObjectsWithTag(t_tag);
        for (int i = 0; i < t_go5.Length; i++)
        {
            if (t_go5[i].transform.parent != null)
            {
                if (t_go5[i].transform.parent.CompareTag("GROUP") == false)
                {
                    continue;
                }
            }

            int t_parentNum3 = GetParentNum(t_go5[i].transform.position);
            GameObject t_parentGo = GetParent("BG_Coll@", t_parentNum3);
            if (Bg_Coll_List.Contains(t_parentGo) == false)
            { Bg_Coll_List.Add(t_parentGo); }
            AddParentTm(t_parentGo, t_go5[i], t_parentNum3);
        }

        t_tag = "BG_NONE";
        GameObject[] t_go6 = GameObject.FindGameObjectsWithTag(t_tag);
        for (int i = 0; i < t_go6.Length; i++)
        {
            if (t_go6[i].transform.parent != null)
            {
                if (t_go6[i].transform.parent.CompareTag("GROUP") == false)
                {
                    continue;
                }
            }

            // All BG_NONE objects go into the single container BG_None@0, which is placed at x 0
            // and kept in none of the lists, so OnShowMap never toggles it.
            GameObject t_parentGo = GetParent("BG_None@", 0);
            AddParentTm(t_parentGo, t_go6[i], 0);
        }

        // 확인 후 위치 정리하기 (순서대로)
        GoListLineUp(ref Combine_Obj_List);
        GoListLineUp(ref Combine_Wall_List);
        GoListLineUp(ref Combine_Back_List);
        GoListLineUp(ref Bg_Coll_List);

        // 블록 계산하기
        OnBlockCheck();
    }

    void ZombieCount_Check(GameObject _go)
    {
        // Each zombie point adds 1 to the total and 1 to its own type's slot.
        if (_go.name.Contains("ZombiePoint") == true)
        {
            int t_num = _go.GetComponent<ZombiePoint>().ZombieNum;
            ZombieCountList[t_num]++;
            ZombieCount++; 
        }
        else if (_go.name.Contains("LifeObj_Door01_Coll") == true || _go.name.Contains("LifeObj_Spawn_0") == true)
        {
            // An event spawn adds 5 to the total only; it has no per-type slot.
            if (_go.GetComponent<ZS_EventSpawn>() != null)
            {
                ZombieCount += 5;
            }
        }
    }

    void ShowLog_ZombieCount()
    {
        // Clears the developer console first so that only the latest counts are shown.
        Debug.ClearDeveloperConsole();

        Debug.Log("ZombieTotalCount :  " + ZombieCount); 
        for (int i = 0; i < ZombieCountList.Length; i++)
        {
            Debug.Log("ZombieCount " + i + " : " + ZombieCountList[i]);
        }
    }

    // 리스트 순서대로 정리
    void GoListLineUp(ref List<GameObject> _refList)
    {
        // After sorting, every container is detached and then reattached in order, so the child
        // order under this object follows the sorted list.
        _refList.Sort(CompareParentNum);

        for (int i = 0; i < _refList.Count; i++)
        {
            _refList[i].transform.parent = null;
        }


        for (int i = 0; i < _refList.Count; i++)
        {
            _refList[i].transform.parent = this.transform;
        }
    }

    static int CompareParentNum(GameObject _a, GameObject _b)
    {
        // Compares the numbers after '@' as integers, so "Combine_Wall@3" sorts before
        // "Combine_Wall@10", which a string comparison would reverse. A name without '@' or with a
        // non-numeric suffix throws.
        return int.Parse((_a.name.Split('@'))[1]).CompareTo(int.Parse((_b.name.Split('@'))[1]));
    }

    void ShowEffect()
    {
        // Steps every particle system in the scene, children included, by RealTime.deltaTime.
        ParticleSystem[] t_particleSystems = FindObjectsOfType<ParticleSystem>();
        for (int i = 0; i < t_particleSystems.Length; i++)
        {
           t_particleSystems[i].Simulate(RealTime.deltaTime, true);          
        }
    }

    // 잠금 체크
    void CashBox_Check()
    {
        CashBoxList.Clear();

        Trigger_CashBox[] t_cashBox = FindObjectsOfType<Trigger_CashBox>();
        // Fewer than two cash boxes is reported but still accepted.
        if (t_cashBox.Length < 2)
        {
            Debug.LogError("CashBox Count : " + t_cashBox.Length);
        }

        int[] t_showCount = new int[3] { 0, 1, 2 };

        for (int i = 0; i < t_cashBox.Length; i++)
        {
            CashBoxList.Add(t_cashBox[i]);
        }
    }

    // 잠금 초기화
    void CashBox_Init()
    {
        // Tuto_CashBox is called once here, and it sets the tutorial flag, so the tutorial layout
        // is used at most once.
        if (Tuto_CashBox() == true)
        {
            for (int i = 0; i < CashBoxList.Count; i++)
            {
                if (i == 0)
                {
                    // In the tutorial, the first box is forced on, detached from its container and
                    // placed at x 30.8, so slice visibility no longer hides it. Every other box
                    // only has Show cleared, without SetShow.
                    CashBoxList[i].Show = true; 
                            CashBoxList[i].gameObject.SetActive(true);
                            CashBoxList[i].transform.parent = null;
                            CashBoxList[i].transform.position = new Vector3(30.8f, 0, 0);
                }
                else
                {
                    CashBoxList[i].Show = false; 
                }
            }
        }
        else
        {         

            // The integer Random.Range excludes its upper bound, so show is a valid index. With an
            // empty list it is 0 and the loop below does nothing.
            int show = Random.Range(0, CashBoxList.Count);
          
            if (Info.GetLoadSceneNum(Manager.Instance.GetCurrentStageNum()) == 8)
            {
                int[] t_doorInven = Manager.Instance.GetInventory(0, 4, 0);
                if (t_doorInven[0] == -1)
                {
                    // In load scene 8, a first inventory entry of -1 sets show to -1, which
                    // matches no index, so every box gets SetShow(false).
                    show = -1;
                }
            }

            for (int i = 0; i < CashBoxList.Count; i++)
            {
                if (show == i)
                {
                    CashBoxList[i].SetShow(true);
                }
                else
                {
                    CashBoxList[i].SetShow(false);
                }
            }
        }
    }

    // 별 체크
    void Star_Check()
    {
        // Expects exactly three stars. With more, indexing StarNumList and StarList would go past
        // their three slots; with fewer, the missing slots keep rank 0 and their earlier star.
        Star[] t_stars = FindObjectsOfType<Star>();
        if (t_stars.Length != 3)
        {
            Debug.LogError("Star Count : " + t_stars.Length);
        }
        int[] t_showCount = new int[3] { 0, 1, 2 };
        StarNumList = new int[3];
        for (int i = 0; i < t_stars.Length; i++)
        {
            // For
            int t_count = 0;
            // A star's rank is the number of other stars with a smaller x. For example, x values
            // 5, 2 and 9 give ranks 1, 0 and 2. Stars with equal x get the same rank.
            for (int j = 0; j < t_stars.Length; j++)
            {
                if (i == j)
                    continue;

                if (t_stars[i].transform.position.x > t_stars[j].transform.position.x)
                {
                    t_count++;
                }
            }


            t_stars[i].StarNum = t_count;

            StarNumList[i] = t_count;
            StarList[i] = t_stars[i];
        }
    }

    // 스타 초기화
    void StarNum_Init()
    {
        // Applies the ranks stored by Star_Check, so every StarList slot must hold a star.
        for (int i = 0; i < StarList.Length; i++)
        {
            StarList[i].SetStarNum(StarNumList[i]);
        }
    }

    /////////////////////////////////////////////////////////
    // 블록 체크
    /////////////////////////////////////////////////////////
    // 블록 체크
    void OnBlockCheck()
    {
        // Scans each of the four floors left to right from x 0. Each found block end becomes the
        // next block's start. The first failed scan adds a final block ending at 100 and stops
        // that floor. A floor can hold at most 10 blocks, and if all 10 succeed no block ending at
        // 100 is added.
        FloorBlockList_0.Clear();
        FloorBlockList_1.Clear();
        FloorBlockList_2.Clear();
        FloorBlockList_3.Clear();

        RayLoopEnd = 0;

        float t_rayPosY = 0.1f;
        for (int i = 0; i < 4; i++)
        {
            float t_endPosX = 0;

            for (int j = 0; j < 10; j++)
            {
                float t_startPosX = t_endPosX;
                if (GetBlockEndPosX(i, t_startPosX, out t_endPosX) == true)
                {
                    // 적용
                    switch (i)
                    {
                            case 0:
                            FloorBlockList_0.Add(new Vector2(t_startPosX, t_endPosX));
                            break;
                            case 1:
                             FloorBlockList_1.Add(new Vector2(t_startPosX, t_endPosX));
                            break;
                            case 2:
                             FloorBlockList_2.Add(new Vector2(t_startPosX, t_endPosX));
                            break;
                            case 3:
                             FloorBlockList_3.Add(new Vector2(t_startPosX, t_endPosX));
                            break;
                        default:
                            break;
                    }
                }
                else 
                {
                    switch (i)
                    {
                        case 0:
                            FloorBlockList_0.Add(new Vector2(t_startPosX, 100f));
                            break;
                        case 1:
                            FloorBlockList_1.Add(new Vector2(t_startPosX, 100f));
                            break;
                        case 2:
                            FloorBlockList_2.Add(new Vector2(t_startPosX, 100f));
                            break;
                        case 3:
                            FloorBlockList_3.Add(new Vector2(t_startPosX, 100f));
                            break; default:
                            break;
                    }             

                    // 끝나기
                    break;
                }                          
            }
        } 
    }

    // 블록 체크
    bool GetBlockEndPosX(int _floorNum,
        float _startPosX, out float _outPosX)
    {
        // Ray heights start at floor * 1.5. For example, floor 2 casts at y 3.0, 3.1, and so on up
        // to 3.9.
        float t_rayPosY = 0.1f;

        RaycastHit t_hit;
        int t_endCount = 10;

        float t_return = 1000f;
        float t_wallPosMax = -100;
        bool t_wallOk = true;

        // 구멍
        for (int i = 0; i < t_endCount; i++)
        {
            Vector3 t_rayPos = new Vector3(
                         _startPosX - 0.01f,
                         (_floorNum * 1.5f) + (i * t_rayPosY),
                         0
                         );
            // Each of the ten rays goes +x up to 100 units on the Info.CollType_Bg mask from just
            // left of _startPosX. The farthest hit is kept, and a single miss means the floor has
            // no further wall.
            if (Physics.Raycast(t_rayPos, new Vector3(1, 0, 0),
                out t_hit, 100f, Info.CollType_Bg) == true)
            {
                // 레이저에 닿으면                
                if (t_hit.point.x > t_wallPosMax)
                {
                    t_wallPosMax = t_hit.point.x;
                }
            }
            else
            {
                t_wallOk = false;                
            }
        }

        if (t_wallOk == true)
        {


            // 위치 보정
            for (int i = 0; i < t_endCount; i++)
            {
                // Steps 0.05 past the wall, casting along +z from z -3. The first x where nothing
                // is hit becomes the result plus 0.02. Because t_wallPosMax moves past that point,
                // every later probe starts beyond it, so the first gap found decides the result.
                // If no probe finds a gap, the farthest wall hit is returned.
                for (int j = 1; j < 30; j++)
                {
                    Vector3 t_rayPos = new Vector3(
                     t_wallPosMax + (0.05f * j),
                     (_floorNum * 1.5f) + (i * t_rayPosY),
                    -3f);

                    if (Physics.Raycast(t_rayPos, new Vector3(0, 0, 1),
                            out t_hit, 100f, Info.CollType_Bg) == false)
                    {
                        if (t_rayPos.x < t_return)
                        {
                            t_return = t_rayPos.x;
                            // 보정
                            t_wallPosMax = t_return + 0.02f;
                        }
                    }
                }
            }
        }
        else
        {
            // On failure the out value is 100, the same open end OnBlockCheck stores.
            t_wallPosMax = 100;
        }

                _outPosX = t_wallPosMax;

                return t_wallOk;
    }

    // 블록 번호 받기
    public int GetBlockNum(int _floorNum, float _posX)
    {
        // Floor numbers outside 0..3 give block 0.
        switch (_floorNum)
        {
            case 0:
                return BlockNum(FloorBlockList_0, _posX);
            case 1:
                return BlockNum(FloorBlockList_1, _posX);
            case 2:
                return BlockNum(FloorBlockList_2, _posX);
            case 3:
                return BlockNum(FloorBlockList_3, _posX);       
            default:
                return 0;              
        }
    }

    int BlockNum(List<Vector2> _list,    float _posX)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            // Start is inclusive and end exclusive. For example, with blocks (0,5.2), (5.2,12) and
            // (12,100), x 5.2 is in block 1. An x in no block also returns 0.
            if (_list[i].x <= _posX) 
            {
                if (_list[i].y > _posX)
                {
                    return i; 
                }
            }
        }

        return 0; 
    }

    // 입력 받은 수 블럭 합치기
    public void OnBlockCombine(int _floorNum, int _blockNum0, int _blockNum1)
    {
        // Floor numbers outside 0..3 are ignored.
        switch (_floorNum)
        {
            case 0:
                BlockCombine(FloorBlockList_0, _blockNum0, _blockNum1);
                break;
            case 1:
                BlockCombine(FloorBlockList_1, _blockNum0, _blockNum1);
                break;
            case 2:
                BlockCombine(FloorBlockList_2, _blockNum0, _blockNum1);
                break;
            case 3:
                BlockCombine(FloorBlockList_3, _blockNum0, _blockNum1);
                break;
        }
    }

    // 블럭 합치기
    void BlockCombine(List<Vector2> _list, int _blockNum0, int _blockNum1)
    {
        // Merges blocks _blockNum0 through _blockNum1 into one that keeps the first start and
        // takes the last end. For example, (0,5), (5,9), (9,100) merged 0 to 2 gives (0,100). This
        // needs _blockNum0 <= _blockNum1, both in range. Equal numbers change nothing. Later
        // blocks shift down in number.
        _list[_blockNum0] = new Vector2(_list[_blockNum0].x, _list[_blockNum1].y);
        _list.RemoveRange(_blockNum0 + 1, _blockNum1 - _blockNum0);
    }

    // 트랜스폼 정리하기
    void OnTransformChildSort()
    {
        // Applies TransformChildSort.ChildSort to each direct child of this object, that is, to
        // each container.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            TransformChildSort.ChildSort(this.transform.GetChild(i));
        }
    }

    // --------------------------------------------------------------------------
    // 튜토리얼 상자
    // --------------------------------------------------------------------------
    bool Tuto_CashBox()
    {
        // Returns true only for load scene 1 at stage level 0 while the CashBox tutorial flag is
        // unset. The flag is set before returning, so later calls return false.
        if (Info.GetLoadSceneNum(Manager.Instance.GetCurrentStageNum()) == 1)
        {
            // 첫번째 방일 때
            if (Manager.Instance.GetStageLv() == 0)
            {
                // 처음 시작 방일 때
                if (FileSaveLoad.GetTuto(EnumList.TUTOLIST.CashBox) == false)
                {
                    FileSaveLoad.SetTuto(EnumList.TUTOLIST.CashBox, true);   
                    return true; 
                }
            }
        }

        return false;
    }
}
