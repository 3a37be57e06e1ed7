/*
 * Restarts every tween component on the same object from its beginning whenever the object is
 * enabled, so a reshown object animates in again.
 */
using UnityEngine;

public class Sc_Reset : MonoBehaviour {

    bool bInit;

    TweenScale sc_scale;
    TweenRotation sc_Rot;
    TweenAlpha sc_Alpha;
    TweenPosition sc_Pos;
    TweenColor sc_Color;

    void Start()
    {
        // OnEnable runs before Start, so Reset initializes lazily, and the flag stops components
        // being fetched twice.
        if(!bInit)
        Init();
    }
    
    void Init()
    {
        sc_scale=GetComponent<TweenScale>();
        sc_Rot=GetComponent<TweenRotation>();
        sc_Alpha = GetComponent<TweenAlpha>();
        sc_Pos = GetComponent<TweenPosition>();
        sc_Color = GetComponent<TweenColor>();
        bInit = true;
    }

    public void Reset()
    {
        if (!bInit)
            Init();

        // Missing tween types are skipped; each one present is rewound to factor 0 and enabled to
        // replay.
        if (sc_scale != null)
        {
            // Scale is set to 0.1 before the scale tween is rewound.
            transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            sc_scale.tweenFactor = 0;
            sc_scale.enabled = true;
        }

        if (sc_Rot != null)
        {
            sc_Rot.tweenFactor = 0;
            sc_Rot.enabled = true;
        }

        if (sc_Alpha != null)
        {
            sc_Alpha.tweenFactor = 0;
            sc_Alpha.enabled = true;
        }

        if (sc_Pos != null)
        {
            sc_Pos.tweenFactor = 0;
            sc_Pos.enabled = true;
        }

        if (sc_Color != null)
        {
            sc_Color.tweenFactor = 0;
            sc_Color.enabled = true;
        }
    }
    void OnDisable()
    {

    }

    void OnEnable()
    {
        Reset();
    }
}
