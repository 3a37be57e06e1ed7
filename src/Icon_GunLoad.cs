/*
 * Shows a fill bar that grows from empty to full over a given time, then hides itself.
 */
using UnityEngine;
using EnumList;

public class Icon_GunLoad : MonoBehaviour
{
    public UISprite img_Amount;

    float LoadTime;
    float LoadTimeAmount;

    float LifeTime;

    void Update()
    {
        run_Load();
    }

    public void Show(DIR _dir, float _time)
    {
        if (_dir == DIR.Left)
        {
            // The first child sits 30 units left or right, depending on direction.
            transform.GetChild(0).localPosition = new Vector3(-30f, transform.GetChild(0).localPosition.y, 0f);
        }
        else
        {
            transform.GetChild(0).localPosition = new Vector3(30f, transform.GetChild(0).localPosition.y, 0f);
        }

        LifeTime = _time;

        LoadTime = 0;
        // Fill rate per second: a _time of 2 gives 0.5, so the bar is half full after 1 second and
        // full at 2.
        LoadTimeAmount = 1f / _time;
        img_Amount.fillAmount = 0;
    }

    void run_Load()
    {
        LoadTime += Time.deltaTime;

        img_Amount.fillAmount = LoadTimeAmount * LoadTime;

        if(LoadTime > LifeTime)
        {
            gameObject.SetActive(false);
        }
    }
}
