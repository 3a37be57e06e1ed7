/*
 * On each enable, decides from its Type whether a tutorial element stays visible. NewGun hides
 * unless a weapon is owned and the gun-change tutorial is unfinished. MaxStageHide hides once the
 * furthest stage reaches Value. GunChange turns the control-type script on or off depending on
 * whether a weapon is owned.
 */
using UnityEngine;

public class ui_Tuto : MonoBehaviour {
    public int Value;

    public enum TYPE {
        NewGun,
        MaxStageHide,
        GunChange,
    };

    public TYPE Type;

    void OnEnable () {
        switch( Type ) {
        case TYPE.NewGun :
            int[] _weaponInven   = Manager.Instance.GetInventory(0,0,1);
            // A negative first entry from GetInventory(0,0,1) hides the hint. Otherwise the hint
            // hides once FileSaveLoad.GetTuto returns true for GunChange.
            if ( _weaponInven[0] < 0) {
                gameObject.SetActive( false);
            }else {
                bool _state      = FileSaveLoad.GetTuto( EnumList.TUTOLIST.GunChange);
                if ( _state)    {
                    gameObject.SetActive( false);
                }
            }
            break;
        case TYPE.MaxStageHide :
            int _loadScrneNum     = Info.GetLoadSceneNum( Manager.Instance.GetMaxStageNum() );
            // Compares the load-scene number of the furthest stage reached, not the current one,
            // against Value.
            if ( _loadScrneNum >= Value ) {
                gameObject.SetActive( false );
            }
            break;
        case TYPE.GunChange :
            int[] _weaponInven1 = Manager.Instance.GetInventory(0,0,1);
            if ( _weaponInven1[0] < 0) {
                // Without a weapon, the ui_CtlTypeChange script is disabled and every child is
                // hidden, while this object stays active.
                GetComponent<ui_CtlTypeChange>().enabled      = false;
                for ( int i = 0; i < transform.childCount; i++) {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
            }else {
                GetComponent<ui_CtlTypeChange>().enabled      = true;
                // Refreshes the control layout straight after enabling the script.
                GetComponent<ui_CtlTypeChange>().OnCtl_Update();
            }
            break;
        }
    }
}
