using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏进行中的界面
/// </summary>
public class RunIngDlg : MonoBehaviour
{
    public static RunIngDlg _instance;
    [Header("分数")]
    public Text scoreText;
    [Header("猫的数量")]
    public Text catText;
    [Header("已经通过的塔的标记")]
    public List<GameObject> okList;
    [Header("是否增加猫")]
    public bool moveCatBool;
    [Header("角色是否移动")]
    public bool playerMove;
    [Header("是否打开了宝箱，弹结算")]
    public bool resultDlg;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Handles each flag once: the freed cat is counted and saved; the player moves on, or after the
    /// box the reward screen opens, whose OK moves the player on.
    /// </summary>
    void Update()
    {
        if (moveCatBool)
        {
            moveCatBool = false;
            GameData.Instance.SetInt("haveCatNum", UserData._instance.haveCatNum + 1);
            UserData._instance.Refresh();
        }
        if (playerMove)
        {
            playerMove = false;
            if (resultDlg)
            {
                UI._instance.showNewInfo.SetActive(true);
            }
            else
            {
                Player._instant.moveBool1 = true;
            }
        }
        info();
    }

    /// <summary>
    /// Marks the towers before index n as passed.
    /// </summary>
    public void ShowOK(int n)
    {
        for (int i = 0; i < okList.Count; i++)
        {
            okList[i].SetActive(i < n);
        }
    }

    //刷新分数和猫的数量
    public void info()
    {
        scoreText.text = UserData._instance.nowScore.ToString();
        catText.text = UserData._instance.haveCatNum.ToString();
    }
}
