/*
 * Marks a zombie spawn spot. Outside play mode, ExecuteInEditMode lets OnEnable label the TextMesh
 * with "Z - " and the zombie number. During gameplay, enabling the point takes a pooled zombie
 * named from ZombieNum and places it at tm_SpawnPoint, unless the player's block is too far behind
 * this point. When GetStageLv() returns 1, a second zombie is also spawned, and a third when
 * ZombieNum is below 3, each shifted slightly in X. The first zombie can carry a star, unless
 * Manager.Instance.GetStageTmpStar reports true for that star number.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ZombiePoint : MonoBehaviour {

    public int ZombieNum;   // 좀비 번호
    public Transform tm_SpawnPoint; // 좀비 스폰 위치
    public TextMesh Text;
    bool Spawn;
    int StarNum;            // 스타 번호
    bool bShowStar = true;  // 스타 출현 여부
    public bool BlockCheck = true;  // 블럭체크 활성화 여부

    GameObject go_ChildZombie;   // 자식 좀비 오브젝트
    GameObject go_ChildZombie_2;   // 자식 좀비 오브젝트
    GameObject go_ChildZombie_3;   // 자식 좀비 오브젝트

    void EditorMode()
    {
        Text.text = "Z - " + ZombieNum; // Update는 에디터에 있을 때 실행되지 않으니, text를 변경
    }

    void OnEnable()
    {
        if (Application.isPlaying) // 게임 실행이면
        {
            // When the game is not in play, nothing spawns and the point stays idle until its next
            // enable.
            if (!Manager.Instance.isGamePlay())
            {
                return;
            }
            // A slot spawns again only when it is empty or its stored zombie is inactive. A
            // skipped spawn leaves the slot unchanged, so the next enable tries again.
            if (go_ChildZombie == null || !go_ChildZombie.activeSelf)
            {
                Star_Check();
                ZombieSpawn(0);
            }
            // 난이도가 "어려움"만
            if (Manager.Instance.GetStageLv() == 1)
            {
                if (go_ChildZombie_2 == null || !go_ChildZombie_2.activeSelf)
                {
                    ZombieSpawn(1);
                }
                if (ZombieNum < 3)
                {
                    if (go_ChildZombie_3 == null || !go_ChildZombie_3.activeSelf)
                    {
                        ZombieSpawn(2);
                    }
                }
            }
        }
        else // 게임 실행이 아니면
        {
            EditorMode();
        }
    }

    void ZombieSpawn(int _num)
    {
        // 플레이어 블럭 위치에 따라 스폰 여부 결정
        int PlayerBlockNum = Manager.Instance.GetPlayerBlockNum();
        // Blocks are 8 units wide, and the cast truncates toward zero. For example, x 40 gives
        // block 5, so spawning is skipped while the player's block is 3 or less.
        int ZombieBlockNum = (int)(this.transform.position.x * 0.125f);
        if ((ZombieBlockNum - 2) >= PlayerBlockNum)
        {
            return;
        }

        // 좀비 개체 생성
        Vector3 ZombiePos = tm_SpawnPoint.position;
        string ZombieName = "Zombie_";

        // 좀비 종류
        if (ZombieNum < 10)
        {
            // Pads the number to three digits: 7 gives "Zombie_007", 42 gives "Zombie_042", and
            // 150 gives "Zombie_150".
            ZombieName += "00" + ZombieNum;
        }
        else if (ZombieNum < 100)
        {
            ZombieName += "0" + ZombieNum;
        }
        else
        {
            ZombieName += ZombieNum;
        }

        GameObject go_Zombie = PoolManager.Instance.Show_ObjectPool_Go(ZombieName, ZombiePos);
        go_Zombie.GetComponent<UnitZombie>().bBlockCheck = BlockCheck;

        // 자식 좀비 저장
        if (_num == 0)
        {
            Star_Check();
            // Only the first slot can carry a star. The star follows the zombie, and the zombie
            // keeps a reference to it in go_Star.
            if (bShowStar)
            {
                GameObject go_Star = (GameObject)Instantiate(PoolManager.Instance.go_SpawnStar, this.transform.position, Quaternion.identity);
                go_Star.GetComponent<Star>().OnFollow(StarNum, go_Zombie);
                go_Zombie.GetComponent<UnitZombie>().go_Star = go_Star;
                bShowStar = false;
            }
            go_ChildZombie = go_Zombie;
        }
        else if (_num == 1)
        {
            go_ChildZombie_2 = go_Zombie;
            // The extra zombies are shifted by small X offsets of 0.15 and 0.07 so they do not sit
            // exactly on top of the first.
            go_ChildZombie_2.transform.position += new Vector3(0.15f, 0, 0);
        }
        else
        {
            go_ChildZombie_3 = go_Zombie;
            go_ChildZombie_3.transform.position += new Vector3(0.07f, 0, 0);
        }
        Spawn = true;
    }

    void Star_Check()
    {
        Star sc_Star = this.GetComponent<Star>();
        if (sc_Star != null)
        {
            StarNum = sc_Star.StarNum;
            if (Manager.Instance.GetStageTmpStar(StarNum))
            {
                bShowStar = false;
            }
            else
            {
                bShowStar = true;
            }
        }
        else
        {
            bShowStar = false;
        }
    }
}
