/*
 * Shows a small bullet counter that follows a world target. Each count update re-shows it, sets
 * the number and a red-to-green fill, restarts a scale tween and adds to a lifetime; Update counts
 * that lifetime down and hides the object. A reload bar drains over the load time, and a separate
 * hammer-gun gauge fills in steps. SetBulletCount_Init sets each gun slot's fill multiplier and
 * should come before that slot's counts are shown.
 */
using UnityEngine;

public class ui_IngameBulletCount : MonoBehaviour {

    public TweenScale     sc_TweenScale;
    public FollowText     sc_FollowText;

    public UILabel        Label_CurrentCount;
    public UISprite       img_CurrentCount;
    public UILabel        Label_TotalCount;

    public Transform      tm_ShakeTarget;

    public GameObject     go_HammerGunLoad;
    public UISprite       img_HammerGunLoadAmount;

    private bool          bGunLoad        = false;
    public UISprite       img_GunLoadAmount;
    private float         GunLoadMul;
    private float         GunLoadTime;

    /// <summary>
    /// Step per hammer load: with a cap of N, each unit adds 1 / (N + 1).
    /// </summary>
    private float         HammerGunLoadAmount = 1f / ( Info.HammerGunLoadAmount + 1);

    /// <summary>
    /// Until SetBulletCount_Init runs, the multiplier is 1, so any count of 1 or more draws a full
    /// bar.
    /// </summary>
    private float[]       BulletAmountMul = new float[2] {1f , 1f};
    private ObjectShake   sc_ObjectShake  = new ObjectShake();

    private float         HIdeTime        = 1f;
    private float         LifeTime;

    void Start() {
        if ( sc_FollowText == null) sc_FollowText    = GetComponent<FollowText>();
    }

    void Update () {
        run_GunLoad();

        // Lifetime only counts down while the object is active; once it reaches zero the counter
        // hides itself.
        LifeTime -= Time.deltaTime;
        if ( LifeTime <= 0f) {
            gameObject.SetActive(false);
        }
        sc_ObjectShake.run_CameraShake();
    }

    private void CountUpdate ( Transform _tm , float _offsetY , int _currentCount , int _gunBtnNum) {
        gameObject.SetActive(true);

        sc_FollowText.SetTarget( _tm , _offsetY + 0.25f);

        Label_CurrentCount.text     = _currentCount.ToString();

        // For example, with a multiplier of 1/30, 15 bullets give fill 0.5 and a colour lerp of
        // 0.6 between red and green.
        float _amount               = _currentCount * BulletAmountMul[_gunBtnNum];
        img_CurrentCount.fillAmount = _amount; 
        img_CurrentCount.color      = Color.Lerp( Info.GetColor( 255f , 0f , 0f ) , Info.GetColor( 53f , 186f , 12f ) , _amount + 0.1f);

        sc_TweenScale.tweenFactor   = 0f;
        sc_TweenScale.enabled       = true;

        // Each update adds 2 s of visibility, capped at 2.5 s.
        LifeTime += 2f;
        if ( LifeTime > 2.5f) {
            LifeTime = 2.5f;
        }

        // An empty count shakes the counter strongly.
        if ( _currentCount <= 0 ) {
            sc_ObjectShake.OnCameraShake_UI( EnumList.CAMERASHAKE.strong , true , tm_ShakeTarget );
        }
    }

    public void SetHammerGunLoad_Init ( bool _state ) {
        go_HammerGunLoad.SetActive( _state );
    }

    public void SetBulletCount_Init (int _gunNum , int _gunCount ) {
        BulletAmountMul[_gunNum] = 1f / _gunCount;
    }
    public void SetHammerGunLoad ( int _amount ) {
        img_CurrentCount.fillAmount = 0f;
        // Amounts above the cap empty the gauge. At the cap the fill is N / (N + 1), so it never
        // reaches full.
        if ( Info.HammerGunLoadAmount < _amount ) {
            img_HammerGunLoadAmount.fillAmount = 0f;
        }else {
            img_HammerGunLoadAmount.fillAmount = HammerGunLoadAmount * _amount;
        }
    }

    public void BulletCount_Update ( Transform _tm , float _offsetY , int _currentCount , int _gunBtnNum ) {
        // Slot -1 hides the counter instead of updating it.
        if ( _gunBtnNum == -1) {
            gameObject.SetActive(false);
            return;
        }
        CountUpdate( _tm , _offsetY , _currentCount , _gunBtnNum );
    }

    public void Bullet_GunLoad ( Transform _tm , float _offsetY , int _currentCount , int _gunBtnNum , float _loadTime ) {
        if ( _gunBtnNum == -1) {
            gameObject.SetActive(false);
            return;
        }

        bGunLoad        = true;
        GunLoadMul      = 1f / _loadTime;
        GunLoadTime     = _loadTime;

        HIdeTime        = _loadTime + 0.1f;
        CountUpdate( _tm , _offsetY , _currentCount , _gunBtnNum );
        // Keeps the counter visible until the reload bar has drained; a 1.5 s load keeps it for at
        // least 1.6 s.
        LifeTime        = Mathf.Max( LifeTime , HIdeTime );
    }

    private void run_GunLoad () {
        if ( !bGunLoad) return;

        GunLoadTime          -= Time.deltaTime;
        // The fill drains from 1 to 0 over the load time.
        img_GunLoadAmount.fillAmount = GunLoadTime * GunLoadMul;

        if ( GunLoadTime <= 0) {
            bGunLoad         = false;
        }
    }
}
