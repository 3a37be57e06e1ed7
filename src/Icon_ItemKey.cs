/*
 * Shows the key icon for one TRIGGERITEMKEY above a transform. FollowText tracks the target 0.7
 * units up, and only the image whose index equals the enum value stays active.
 */
using UnityEngine;

using EnumList;

public class Icon_ItemKey : MonoBehaviour
{
    public GameObject go_ImgRot;
    public GameObject[] go_ImgList;

    public FollowText sc_FollowText;

    public void Show(TRIGGERITEMKEY _key, Transform _tm)
    {
        sc_FollowText.SetTarget(_tm, 0.7f);

        gameObject.SetActive(true);
        go_ImgRot.SetActive(true);

        for (int i = 0; i < go_ImgList.Length; i++)
        {
            if (i == (int)_key)
            {
                go_ImgList[i].SetActive(true);
            }
            else
            {
                go_ImgList[i].SetActive(false);
            }
        }
    }
}
