/*
 * Drives a background material's colours, in the editor and at runtime. Init clones BaseMtl into a
 * private material, destroys the previous clone and assigns the new one to the renderer. SetColor
 * pushes MainColor, FogColor and AddColorValue into it only while Set is true, and in edit mode
 * Update repeats that every frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class IngameBgColor : MonoBehaviour 
{
    public bool Set;
    public Color MainColor;

    public float AddColorValue = -0.1f;
    public Color FogColor;
    public float HDR = 1.0f;

    public Material BaseMtl;

    public info_StageColor info_ColorList;

    private Material InstantiateMtl;

    void Start()
    {
        Init();
    }

    void OnEnable()
    {
        // Each enable forces the scale to (100, 20, 10) and makes a fresh material clone.
        transform.localScale = new Vector3(100, 20, 10);
        Init();
    }

    public Material GetBaseMtl()
    {
        if (BaseMtl == null)
            Init();

        return BaseMtl;
    }

    public Material GetMtl()
    {
        if (InstantiateMtl == null)
            Init();

        return InstantiateMtl;
    }

    public void SetColor()
    {
        if (!Set)
            return;

        InstantiateMtl.SetColor("_Color", MainColor);
        InstantiateMtl.SetColor("_FogColor", FogColor);
        InstantiateMtl.SetFloat("_AddColor", AddColorValue);
    }

    void Init()
    {
        Renderer Render = GetComponent<Renderer>();
        
        // The first renderer material becomes BaseMtl, so later Inits clone from it rather than
        // from an earlier clone.
        if (BaseMtl == null)
        {
            BaseMtl = Render.sharedMaterial;
        }

        if (InstantiateMtl != null)
            DestroyImmediate(InstantiateMtl);
        InstantiateMtl = new Material(BaseMtl);
        Render.sharedMaterial = InstantiateMtl;
        Render.material = InstantiateMtl;

        SetColor();
    }

    void Update()
    {
        if (Application.isPlaying)
            return;

        SetColor();
    }

    void OnDisable()
    {
    }
}
