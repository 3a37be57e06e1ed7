/*
 * Drives the in-game HUD: the HP bar, per-weapon bullet bars, magazine pips, stage stars and
 * labels, button visibility, cooldown fills, NPC and gacha icons, and a stage-title fade. Game
 * code pushes values through Init and Update pairs. Each Init stores a per-unit multiplier (1 /
 * total), and later Update calls multiply it by the current count to get a fill fraction, so Init
 * must run first for that bar or weapon slot. Trigger methods for timed effects (shake, item and
 * hammer cooldowns, fade in and out) only set state. Update then advances each effect every frame.
 */
using UnityEngine;
using System.Collections;

public class ui_InGameInfo : MonoBehaviour {
    public UISprite       img_Hp;
    public UISprite       img_HpBg;
    public UILabel        Label_HpAmount;

    /// <summary>
    /// Per-weapon arrays are indexed by weapon button slot (0 or 1), and each needs an entry for
    /// every slot passed to Bullet_Init.
    /// </summary>
    public GameObject[]   go_BulletGauge;
    public UISprite[]     img_BulletEnergy;
    public UISprite[]     img_BulletEnergyBg;
    public UILabel[]      Label_BulletAmount;
    /// <summary>
    /// Magazine pips: Bullet_True colours a loaded pip and Bullet_False an empty one, and pips past
    /// the magazine size are hidden.
    /// </summary>
    public UISprite[]     img_MagazineList;

    public GameObject[]   go_img_StarList;
    public GameObject[]   go_img_StarDubleBgList;
    public GameObject[]   go_img_StarDubleList;

    public UILabel        Label_StageNum;
    public UILabel        Label_StageLevel;

    public GameObject     go_img_DamageBg;

    public Transform      tm_img_Gun;
    public Transform      tm_img_Hp;

    /// <summary>
    /// Fill per HP point, set by Hp_Init to 1 / total; for example, a total of 250 gives 0.004.
    /// </summary>
    private float         HpAmount = 1f;

    private float[]       BulletAmount = new float[2];
    private int[]         TotalBulletCount = new int[2];

    /// <summary>
    /// Next entry of tm_fx_BulletList to reuse; it wraps to 0, so the effects are recycled in a
    /// ring.
    /// </summary>
    private int           BulletNum = 0;

    private Color         Bullet_True;
    private Color         Bullet_False;

    private Color         Star_True;
    private Color         Star_False;

    private int           TotalHp = 0;

    /// <summary>
    /// Two markers per weapon slot: index slot*2 is the bar's start and slot*2+1 its end, which
    /// Bullet_Init moves to the bar's right edge.
    /// </summary>
    public Transform[]    tm_BulletFxPos;
    public Transform[]    tm_fx_BulletList;

    public FollowText     sc_ft_FadeOut;
    public UILabel[]      Label_FadeOut_Lv;
    public UILabel[]      Label_FadeOut_Stage;

    // main_ctl
    public UISprite[]     img_Btn_Ctl;

    public UISprite[]     img_Btn_GunImg;     // 검,건 이미지.
    public UISprite[]     img_Btn_Color;      // 버튼 색상.

    public UISprite       img_HammerAmount;

    public GameObject     go_img_Jump;
    public GameObject     go_btn_Key;

    public GameObject[]   go_BtnAttack_1;
    public GameObject[]   go_BtnAttack_2;
    public GameObject     go_BtnGunChange;
    public GameObject     go_BtnItem;
    public UISprite       img_ItemAmount;
    public GameObject     go_btn_Pause;

    public UILabel        Label_MoneyCount;
    public UILabel        Label_CashCount;

    public GameObject     go_Img_Npc02;
    public GameObject     go_Img_Npc02_Move;

    public GameObject     go_Img_Gacha;
    public GameObject     go_Img_Gacha_Move;

    public GameObject[]   go_img_GunChangeKey;
    public GameObject[]   go_img_Gun;

    /// <summary>
    /// Shake state is shared, so only one target shakes at a time.
    /// </summary>
    private bool          bShake    = false;
    private float         fShakeValue;
    private float         fShakeEndTime;
    private float         fShakeCurrentTime;
    Transform             tm_ShakeTarget;

    protected bool        m_BtnGunAttack1;
    protected bool        m_BtnGunAttack2;
    bool                  m_BtnChangeActive;
    bool                  m_BtnItem;

    /// <summary>
    /// Item cooldown: ItemAmountMul is 1 / duration, so elapsed seconds times it gives the fill
    /// fraction.
    /// </summary>
    bool                  bItemTimer              = false;
    float                 ItemAmountTime;
    float                 ItemAmountMul;

    bool                  bHammerTimer            = false;
    float                 HammerAmountTime;
    float                 HammerAmountMul;

    /// <summary>
    /// Selects the visible attack group: 0 shows go_BtnAttack_1 and 1 shows go_BtnAttack_2.
    /// </summary>
    int                   BtnGunNum               = 0;

    /// <summary>
    /// bShow drives the fade-in of the stage-title labels and bFade drives their fade-out.
    /// </summary>
    bool                  bFade                   = false;
    bool                  bShow                   = false;
    float                 FadeShowTime            = 0f;
    float                 FadeTime                = 0f;

    void Start () {
        Bullet_True  = new Color( 1f , 1f , 1f);
        Bullet_False = new Color( 0.588f , 0.588f , 0.588f);

        Star_True    = Info.GetColor( 255f , 206f , 0f);
        Star_False   = new Color( 0.588f , 0.588f , 0.588f);
    }

    /// <summary>
    /// The effects advance in this order each frame; if both fade runners are active in one frame,
    /// the show pass writes the label alpha last.
    /// </summary>
    void Update () {
        run_ShakeIng();
        run_ItemTimer();
        run_HammerTimer();
        run_Fade_OutandIn_Hide();
        run_Fade_OutandIn_Show();
    }

    public void Hp_Init ( int _totalHp ) {
        int _currentHp = _totalHp;
        // Only the drawn width is capped: HpAmount uses the full _totalHp, so a 500 HP bar still
        // fills in correct proportion.
        if ( _currentHp > 400 ) _currentHp = 400;
        HpAmount = 1f / _totalHp;

        TotalHp = _totalHp;
        img_Hp.fillAmount = 1f;

        // Width is 3 units per HP, clamped to 1000. For example, 250 HP gives 750 and puts the
        // label at x 375, the bar's midpoint. At the 400 cap, 3 * 400 = 1200, so the 1000 clamp
        // decides.
        int _n  = (int)3 * _currentHp;
        if ( _n > 1000 ) _n = 1000;

        img_Hp.width          = _n;
        img_HpBg.width        = _n;
        Label_HpAmount.text   = TotalHp + " / " + TotalHp;
        Label_HpAmount.transform.localPosition = new Vector3( _n * 0.5f , 0f , 0f);
    }

    public void Hp_Update ( int _currentHp ) {
        // For example, with a total of 250, a current value of 100 gives 100 * 0.004 = 0.4.
        img_Hp.fillAmount   = _currentHp * HpAmount;
        Label_HpAmount.text = _currentHp.ToString() + " / " + TotalHp;
    }

    public void Bullet_Init ( int _weaponBtnNum , int _totalBullet ) {
        int _currentBullet     = _totalBullet;
        // The 363 clamp affects drawing only. Width is 2 per bullet plus 50, so 100 bullets give
        // 250 with the label at 125, and the widest bar is 776.
        if ( _currentBullet > 363 ) _currentBullet = 363;

        BulletAmount[_weaponBtnNum]  = 1f / _totalBullet;
        TotalBulletCount[_weaponBtnNum] = _totalBullet;

        img_BulletEnergy[_weaponBtnNum].fillAmount = 1f;

        img_BulletEnergy[_weaponBtnNum].width      = (int)_currentBullet * 2 + 50;
        img_BulletEnergyBg[_weaponBtnNum].width    = (int)_currentBullet * 2 + 50;
        Label_BulletAmount[_weaponBtnNum].text     = TotalBulletCount[_weaponBtnNum] + " / " + TotalBulletCount[_weaponBtnNum];
        Label_BulletAmount[_weaponBtnNum].transform.localPosition = new Vector3( _currentBullet + 25 , 0f , 0f);

        // Moves this slot's end marker to the bar's right edge, so the bullet effect's lerp spans
        // exactly the drawn bar.
        tm_BulletFxPos[_weaponBtnNum * 2 + 1].localPosition   = new Vector3( _currentBullet * 2 + 50 , 0f , 0f);
    }

    /// <summary>
    /// Requires Bullet_Init for the same slot. The fill fraction also places a recycled effect
    /// along the bar.
    /// </summary>
    public void Bullet_Update ( int _weaponBtnNum , int _currentBullet ) {
        float _amount        = _currentBullet * BulletAmount[_weaponBtnNum];
        img_BulletEnergy[_weaponBtnNum].fillAmount = _amount;
        Label_BulletAmount[_weaponBtnNum].text     = _currentBullet.ToString() + " / " + TotalBulletCount[_weaponBtnNum];

        ShowFx_Bullet( _weaponBtnNum , _amount );
    }


    private void ShowFx_Bullet ( int _weaponNum , float _amount ) {
        int _currentBtn   = _weaponNum * 2;

        tm_fx_BulletList[BulletNum].gameObject.SetActive(true);
        // For example, _amount 0.4 places the effect 40% of the way from the slot's start marker
        // to its end marker. Effects are not switched off here; HideFx_Bullet turns them all off.
        tm_fx_BulletList[BulletNum].position  = Vector3.Lerp( tm_BulletFxPos[ _currentBtn ].position , tm_BulletFxPos[ _currentBtn + 1 ].position , _amount );

        BulletNum++;
        if ( BulletNum >= tm_fx_BulletList.Length ) {
            BulletNum     = 0;
        }
    }

    public void HideFx_Bullet () {
        for ( int i = 0; i < tm_fx_BulletList.Length; i++) {
            tm_fx_BulletList[i].gameObject.SetActive(false);
        }
    }

    public void SetStage( int _lv , int _n ) {
        int _level        = _n;
        // The stage label is 1-based, so _n 0 shows "1". The level name uses text number 5 + _lv,
        // which GetLocalizationText maps to sheet row 3 + _lv.
        Label_StageNum.text   = ( _level + 1 ).ToString();
        Label_StageLevel.text = ui_NguiText_Localization.GetLocalizationText( ( 5 + _lv ) , Manager.Instance.Text_LanguageNum );
    }

    public void SetMagazine ( int _totalCount , int _currentCount ) {
        // For example, total 5 and current 3: pips 0-2 are bright, 3-4 are grey, and pips from 5
        // up are hidden.
        for ( int i = 0; i < img_MagazineList.Length; i++) {
            if ( i < _totalCount ) {
                img_MagazineList[i].gameObject.SetActive(true);
                if ( i < _currentCount ) {
                    img_MagazineList[i].color = Bullet_True;
                }else {
                    img_MagazineList[i].color = Bullet_False;
                }
            }else {
                img_MagazineList[i].gameObject.SetActive(false);
            }
        }
    }

    public void ShowStageStar( int _lv , int _num ) {
        bool[] _bool           = Info.GetStar_bool( _num);

        // go_img_StarList needs at least as many entries as Info.GetStar_bool returns.
        for ( int i = 0; i < _bool.Length; i++) {
            if ( _bool[i] ) {
                go_img_StarList[i].SetActive(true);
            }else {
                go_img_StarList[i].SetActive(false);
            }
        }

        // Level 1 shows every double-star background plus the earned double stars. Other levels
        // hide the backgrounds and leave the double stars as they were.
        if ( _lv == 1) {
            for ( int i = 0; i < go_img_StarDubleBgList.Length; i++) {
                go_img_StarDubleBgList[i].SetActive(true);
                if ( _bool[i] ) {
                    go_img_StarDubleList[i].SetActive(true);
                }else {
                    go_img_StarDubleList[i].SetActive(false);
                }
            }
        }else {
            for ( int i = 0; i < go_img_StarDubleBgList.Length; i++) {
                go_img_StarDubleBgList[i].SetActive(false);
            }
        }
    }

    public void ui_StageStar_Init ( int _num ) {
        bool[]  _bool   = Info.GetStar_bool( _num);
        int     _index  = 0;
        int     _dubleUse = Manager.Instance.GetStageLv();

        for ( int i = 0; i < _bool.Length; i++) {
            // Every star is hidden first, so earned ones visibly pop in one after another.
            go_img_StarList[i].SetActive(false);
            
            if ( _bool[i] ) {
                // The delay grows with each earned star, not with i: 0.3 s, 0.5 s and 0.7 s for
                // the first, second and third earned star, skipping unearned ones.
                Manager.Instance.GameObjectActive( go_img_StarList[i] , true , 0.3f + _index * 0.2f );
            
                // A non-zero stage level also reveals the matching double star at the same moment.
                if ( _dubleUse != 0) {
                    Manager.Instance.GameObjectActive( go_img_StarDubleList[i] , true , 0.3f + _index * 0.2f);
                }
                _index++;
            }
        }
    }

    public void ui_StageStarFx ( GameObject _go ) {
        // Loads the prefab from Resources on each call, spawns it at _go's position and parents it
        // to _go so it follows that object.
        GameObject _fx    = Instantiate( Resources.Load("Fx/fx_ui_starEnd") , _go.transform.position , Quaternion.identity) as GameObject;
        _fx.SetActive(true);
        _fx.transform.parent  = _go.transform;
    }

    public void ShowDamageBg () {
        go_img_DamageBg.SetActive(true);
    }

    public void OnHpShake () {
        OnShake( tm_img_Hp , 10f , 1f );
    }

    public void OnBulletShake () {
        OnShake( tm_img_Gun , 10f , 1f );
    }

    public void OnShake ( Transform _target , float _value , float _time ) {
        OnShake( _target , _value , _time , false );
    }

    public void OnShake ( Transform _target , float _value , float _time , bool _overLap ) {
        // Without _overLap, a running shake wins and the call is ignored. With _overLap, the new
        // target and strength take over at once.
        if ( !_overLap ) {
            if ( bShake ) return;
        }

        bShake                = true;
        tm_ShakeTarget        = _target;
        fShakeValue           = _value;
        fShakeEndTime         = _time;
        fShakeCurrentTime     = _time;
    }

    void run_ShakeIng () {
        if ( !bShake ) return;

        fShakeCurrentTime    -= RealTime.deltaTime;
        // Strength decays linearly to zero; with value 10 and time 1, the offset radius is 5 after
        // 0.5 s. The step uses RealTime.deltaTime, while the other timers here use Time.deltaTime.
        float _amount         = 1f - fShakeCurrentTime / fShakeEndTime;
        float _value          = Mathf.Lerp( fShakeValue , 0 , _amount);
        tm_ShakeTarget.transform.localPosition = Random.insideUnitSphere * _value;

        if ( fShakeCurrentTime < 0f ) {
            bShake            = false;
            // The shake ends by snapping the target to local origin, so shaken transforms are
            // expected to rest at (0,0,0).
            tm_ShakeTarget.transform.localPosition = new Vector3(0f , 0f , 0f);
        }
    }

    public void CtlBtn_Hide ( EnumList.BTNLIST _btn , bool _state ) {
    }

    public void ui_btn_AttackAllHide () {
        BtnGunAttack1_Active = false;
        BtnGunAttack2_Active = false;
    }

    public void ui_btn_AttackImg_Update ( int[] _btnNum ) {
        // Slot index i is cast to EnumList.EQUIPWEAPON. Null button images are skipped, but
        // img_Btn_GunImg must still have an entry for each element of _btnNum.
        for ( int i = 0; i < _btnNum.Length; i++) {
            if ( img_Btn_GunImg[i] == null) continue;
            img_Btn_GunImg[i].spriteName = Info.GetItemImgName( (EnumList.EQUIPWEAPON)i , _btnNum[i]);
        }
    }

    public void ui_SelectGun_Update ( int _n ) {
        // Handles two slots. The selected one turns white and shows its key hint. Its gun image is
        // toggled off and on so its OnEnable logic runs again.
        for ( int i = 0; i < 2; i++) {
            if ( i == _n ) {
                img_Btn_GunImg[i].color = Color.white;
                go_img_GunChangeKey[i].SetActive( true);
                go_img_Gun[i].SetActive(false);
                go_img_Gun[i].SetActive(true);
            }else {
                img_Btn_GunImg[i].color = Color.gray;
                go_img_GunChangeKey[i].SetActive( false);
            }
        }
    }
        
    public bool BtnGunAttack1_Active {
        set {
            m_BtnGunAttack1 = value;

            for ( int i = 0; i < go_BtnAttack_1.Length; i++) {
                go_BtnAttack_1[i].SetActive( m_BtnGunAttack1 );
            }
        }

        get {
            return m_BtnGunAttack1;
        }
    }

    public bool BtnGunAttack2_Active {
        set {
            m_BtnGunAttack2 = value;

            for ( int i = 0; i < go_BtnAttack_2.Length; i++) {
                go_BtnAttack_2[i].SetActive( m_BtnGunAttack2 );
            }
        }
        get {
            return m_BtnGunAttack2;
        }
    }

    public bool BtnChangeActive {
        set {
            m_BtnChangeActive = value;
            go_BtnGunChange.SetActive( m_BtnChangeActive );
        }

        get {
            // The getter reads the button object's active state rather than m_BtnChangeActive.
            return go_BtnGunChange.activeSelf;
        }
    }

    public bool BtnItemActive {
        set {
            m_BtnItem   = value;
            go_BtnItem.SetActive( m_BtnItem );
        }

        get {
            return go_BtnItem.activeSelf;
        }
    }

    public void OnItemTimer_Init ( float _time ) {
        bItemTimer             = false;
        ItemAmountTime         = 0f;
        ItemAmountMul          = 1f / _time;
        // Init leaves the gauge full; OnItemTimer empties it and run_ItemTimer refills it.
        img_ItemAmount.fillAmount = 1f;
    }

    public void OnItemTimer () {
        // Calls made while the cooldown is running are ignored.
        if ( bItemTimer ) return;
        bItemTimer             = true;
        ItemAmountTime         = 0f;
        img_ItemAmount.fillAmount = 0f;
    }

    void run_ItemTimer () {
        if ( !bItemTimer ) return;

        ItemAmountTime        += Time.deltaTime;
        // With _time 4 the multiplier is 0.25, so the fill is 0.5 after 2 s. The timer stops on
        // the first frame the fill exceeds 1.
        float _amount          = ItemAmountTime * ItemAmountMul;
        img_ItemAmount.fillAmount = _amount;

        if ( _amount > 1f ) {
            bItemTimer         = false;
        }
    }

    public void OnJump () {
        // Switching off then on restarts the jump image's OnEnable behaviour even if it was
        // already showing.
        go_img_Jump.SetActive( false);
        go_img_Jump.SetActive( true);
    }

    public void OnHammerTimer_Init ( float _time ) {
        // Works the same way as the item cooldown, with its own state and gauge.
        bHammerTimer           = false;
        HammerAmountTime       = 0f;
        HammerAmountMul        = 1f / _time;
        img_HammerAmount.fillAmount = 1f;
    }

    public void OnHammerTimer () {
        if ( bHammerTimer ) return;
        bHammerTimer           = true;
        HammerAmountTime       = 0f;
        img_HammerAmount.fillAmount = 0f;
    }

    void run_HammerTimer () {
        if ( !bHammerTimer ) return;

        HammerAmountTime      += Time.deltaTime;
        float _amount          = HammerAmountTime * HammerAmountMul;
        img_HammerAmount.fillAmount = _amount;

        if ( _amount > 1f ) {
            bHammerTimer       = false;
        }
    }

    public void ui_MoneyUpdate ( int _n ) {
        // For example, 1234567 becomes "1,234,567" and 0 becomes "0".
        Label_MoneyCount.text = _n.ToString("#,##0");
    }

    public void ui_CashUpdate ( int _n ) {
        Label_CashCount.text  = _n.ToString("#,##0");
    }

    public void btn_GunChange ( GameObject _go) {
        // Toggling _go off and on re-runs its OnEnable behaviour; null skips this step.
        if ( _go != null) {
            _go.SetActive(false);
            _go.SetActive(true);
        }

        // Flips BtnGunNum between 0 and 1, then shows only the matching attack group.
        BtnGunNum            = (BtnGunNum == 0) ? BtnGunNum = 1 : BtnGunNum = 0;
        if ( BtnGunNum == 0) {
            BtnGunAttack1_Active       = true;
            BtnGunAttack2_Active       = false;
        }else {
            BtnGunAttack1_Active       = false;
            BtnGunAttack2_Active       = true;
        }
    }

    public void btn_Gun_Init () {
        // Setting 1 and toggling leaves slot 0 selected: attack group 1 visible and group 2
        // hidden.
        BtnGunNum            = 1;
        btn_GunChange( null);
    }

    public bool BtnPauseActive {
        set {
            go_btn_Pause.SetActive( value );
        }

        get {
            return go_btn_Pause.activeSelf;
        }
    }

    public void ShowBtnKey () {
        go_btn_Key.SetActive( true);
    }

    public void HideBtnKey () {
        go_btn_Key.SetActive( false);
    }

    public void ui_Img_NpcUpdate () {
        int _loadSceneNum              = Info.GetLoadSceneNum( Manager.Instance.GetCurrentStageNum() );
        go_Img_Gacha_Move.SetActive( false);

        // The static NPC image shows for load-scene numbers 16-24 and 34 upward. Outside those
        // ranges both NPC images are hidden. The moving gacha image is hidden in every case.
        if ( _loadSceneNum >= 16 && _loadSceneNum <= 24 ) {
            go_Img_Npc02.SetActive( true); 
        }else if ( _loadSceneNum >= 34  ) {
            go_Img_Npc02.SetActive( true);
        }else {
            go_Img_Npc02.SetActive( false);
            go_Img_Npc02_Move.SetActive( false);
        }
    }

    public void ui_Img_NpcActive ( bool _state ) {
        // true swaps the static image for the moving one; false hides both. ui_img_NpcMoveEnd
        // later restores the static image.
        if ( _state ) {
            go_Img_Npc02.SetActive( false);
            go_Img_Npc02_Move.SetActive( true);
        }else {
            go_Img_Npc02.SetActive( false);
            go_Img_Npc02_Move.SetActive( false);
        }
    }

    public void ui_img_NpcMoveEnd () {
        go_Img_Npc02.SetActive( true);
        go_Img_Npc02_Move.SetActive( false);
    }

    public void ui_Img_Gacha_Init () {
        go_Img_Gacha.SetActive( false);
        go_Img_Gacha_Move.SetActive( false);
    }

    public void ui_Img_GachaActive ( bool _state ) {
        // Mirrors the NPC pair: true shows the moving gacha image, and ui_img_GachaMoveEnd brings
        // back the static one.
        if ( _state ) {
            go_Img_Gacha.SetActive( false);
            go_Img_Gacha_Move.SetActive( true);
        }else {
            go_Img_Gacha.SetActive( false);
            go_Img_Gacha_Move.SetActive( false);
        }
    }

    public void ui_img_GachaMoveEnd () {
        go_Img_Gacha.SetActive( true);
        go_Img_Gacha_Move.SetActive( false);
    }

    public void ui_Img_NpcTalk ( EnumList.SPEECHBUBBLETYPE _type , EnumList.TALK _talk , float _delayTime) {
        StartCoroutine( IE_ui_Img_NpcTalk( _type , _talk , _delayTime)); 
    }

    protected IEnumerator IE_ui_Img_NpcTalk( EnumList.SPEECHBUBBLETYPE _type , EnumList.TALK _talk , float _delay) {
        // After the wait, the bubble appears only if this object is active and the game is in
        // play. It is placed 0.1 below the NPC image's position at that moment.
        yield return new WaitForSeconds(_delay);
        if ( gameObject.activeSelf && Manager.Instance.isGamePlay() ) {
            Manager.Instance.ShowIconSpeechBubble_Ui( _type , _talk , EnumList.DIR.Down , new Vector3( go_Img_Npc02.transform.position.x , go_Img_Npc02.transform.position.y - 0.1f , 0f ) , 3f );
        }
    }

    public void OnFade_OutandIn ( Vector3 _pos , int _lv , int _stage) {
        Show_Fade_OutandIn();
        sc_ft_FadeOut.SetPos( _pos);

        int _loadScrneNum    = Info.GetLoadSceneNum( Manager.Instance.GetCurrentStageNum() );

        // Both label pairs get the same text, but only index 0 is faded; index 1 keeps its current
        // colour.
        for ( int i = 0; i < 2; i++) {
            Label_FadeOut_Lv[i].text     = ui_NguiText_Localization.GetLocalizationText( ( _lv + 5 ) , Manager.Instance.Text_LanguageNum );
            Label_FadeOut_Stage[i].text  = ( _loadScrneNum + 1 ).ToString();
        }

        // Index 0 starts fully transparent; run_Fade_OutandIn_Show raises its alpha.
        Label_FadeOut_Lv[0].color        = new Color( 1f , 1f , 1f , 0f);
        Label_FadeOut_Stage[0].color     = new Color( 1f , 1f , 1f , 0f);

        FadeTime             = -3f;    // 검은 배경이 켜지는 시간 텀 
        bShow                = true;
        FadeShowTime         = 0f;
    }

    void run_Fade_OutandIn_Hide () {
        // This runs only after Hide_Fade_OutandInTweenAlpha sets bFade. FadeTime starts at -3, so
        // nothing changes for 3 s. Alpha then falls from 1 to 0 over 1 s, and Hide_Fade_OutandIn
        // switches the panel off.
        if ( !bFade ) return;

        FadeTime            += Time.deltaTime;
        if ( FadeTime > 0f) {
            Label_FadeOut_Lv[0].color       = new Color( 1f , 1f , 1f , 1f - FadeTime);
            Label_FadeOut_Stage[0].color    = new Color( 1f , 1f , 1f , 1f - FadeTime);

            if ( FadeTime > 1f) {
                Hide_Fade_OutandIn();
            }
        }
    }

    void run_Fade_OutandIn_Show () {
        if ( !bShow ) return;

        // Time is doubled, so alpha goes from 0 to full in about 0.5 s.
        FadeShowTime        += Time.deltaTime * 2f;
        if ( FadeShowTime > 0f) {
            Label_FadeOut_Lv[0].color      = new Color( 1f , 1f , 1f , FadeShowTime);
            Label_FadeOut_Stage[0].color   = new Color( 1f , 1f , 1f , FadeShowTime);
            if ( FadeShowTime > 1f) {
                bShow       = false;
            }
        }
    }

    public void Hide_Fade_OutandInTweenAlpha () {
        bFade                      = true;
    }

    public void Show_Fade_OutandIn () {
        sc_ft_FadeOut.gameObject.SetActive( true);
    }

    public void Hide_Fade_OutandIn () {
        bFade                      = false;
        sc_ft_FadeOut.gameObject.SetActive( false);
    }

    public void BulletGague_Active ( int _num , bool _state ) {
        // _num must be a valid index into go_BulletGauge.
        go_BulletGauge[_num].SetActive( _state );
    }
}
