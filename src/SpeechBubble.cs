/*
 * Shows a speech bubble with one talk image and a tail direction, and hides it after 3 seconds.
 * FollowText places it on a followed transform, a world position or a UI position. Each Show
 * overload first runs Init, which picks the image and direction and restarts the timer, then sets
 * the placement.
 */
using UnityEngine;

public class SpeechBubble : MonoBehaviour {

    public GameObject[] go_Img;
    public FollowText sc_FollowText;
    public Transform[] tm_Dir;
    public Transform tm_Img;

    float ShowTime;
	// Update is called once per frame
	void Update ()
    {
        ShowTime += Time.deltaTime;

        if (ShowTime > 3.0f)
        {
            ShowTime = 0;
            gameObject.SetActive(false);
        }
	}

    public void Show(EnumList.DIR _dir,EnumList.TALK _talk,Transform _tm,float _sizeY)
    {
        Init(_dir, _talk);
        sc_FollowText.SetTarget(_tm, _sizeY);
    }
    public void Show(EnumList.DIR _dir, EnumList.TALK _talk, Vector3 _pos)
    {
        Init(_dir, _talk);
        sc_FollowText.SetPos(_pos);
    }

    public void Show_Ui(EnumList.DIR _dir, EnumList.TALK _talk, Vector3 _pos)
    {
        Init(_dir, _talk);
        sc_FollowText.SetPos_Ui(_pos);
    }

    void Init(EnumList.DIR _dir,EnumList.TALK _talk)
    {

        int talk =(int)_talk;
        // Only the image whose index equals the TALK value is shown; a value outside the array
        // leaves all of them hidden.
        for (int i = 0; i < go_Img.Length; i++)
        {
            if (i == talk)
            {
                go_Img[i].SetActive(true);
            }
            else
            {
                go_Img[i].SetActive(false);
            }
        }

        int dirnum=0;
        // Up selects tm_Dir[0] and every other direction selects tm_Dir[1], so tm_Dir needs at
        // least two entries.
        if (_dir == EnumList.DIR.Up)
        {
            dirnum=0;
        }
        else
        {
            dirnum = 1;
        }

        for (int i = 0; i < 2; i++)
        {
            if (i == dirnum)
            {
                tm_Dir[i].gameObject.SetActive(true);
            }
            else
            {
                tm_Dir[i].gameObject.SetActive(false);
            }
        }

        // The image is moved under the chosen direction anchor, and its local transform is reset
        // through Info.TransformLocalReset so it takes that anchor's placement.
        tm_Img.parent = tm_Dir[dirnum];
        Info.TransformLocalReset(tm_Img);
        ShowTime = 0;
        gameObject.SetActive(true);
    }
}
