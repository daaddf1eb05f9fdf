/*
 * Holds the player's runtime state as a static instance, loading saved GameData keys through
 * Refresh and writing diamonds back through addDiamonds. On enable it reloads the saved values
 * and, if the saved firstTime flag isn't set, seeds a first run with 90 diamonds and tank 0 owned
 * and selected. While showResultDlg is set, Update counts frames and after 60 opens the revive
 * dialog if revives remain, otherwise the result dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UserData : MonoBehaviour
{
    public static UserData _instance;
    [Header("一次可以复活多少次")]
    public int ReviveNum = 1;
    [Header("是否是第一次进来")]
    public bool firstTime;
    [Header("是否死亡")]
    public bool die;
    [Header("生成塔的点")]
    public List<Vector3> _pagodaPoint;
    [Header("最高分")]
    public int maxScore;
    [Header("当前关卡")]
    public int nowCard;
    [Header("当前的分数")]
    public int nowScore;
    [Header("钻石")]
    public int diamonds;
    [Header("是否开了震动")]
    public bool vibrateBool;
    [Header("是否开了声音")]
    public bool soundBool;
    [Header("是否开了音乐")]
    public bool musicBool;
    [Header("当前礼盒的ID")]
    public int nowBoxID;
    [Header("已经获取到的猫的数量")]
    public int haveCatNum;

    [Header("当前所选的角色ID")]
    public int nowPlayerID;

    [Header("奖励的类型")]
    public string type = "player";

    [Header("奖励的钻石数量")]
    public int addDiamondsNum;

    [Header("是否开启视频按钮0是没有，1是有")]
    public string haveVideo = "0";

    [Header("是否弹结算")]
    public bool showResultDlg;

    [Header("障碍物是否上升完")]
    public bool obstacleUpOver;

    [Header("描述")]
    public string des = "0";

    [Header("是否走安卓的退出,1是走游戏的退出，0是走安卓的退出")]
    public string havaAndroidExit = "1";

    [Header("是否显示FPS,1是显示，0是不显示")]
    public string showFPS = "0";

    int time;
    private void Awake()
    {
        // Caps the frame rate at 60, so the 60-frame wait in Update lasts about one second.
        Application.targetFrameRate = 60;
        _instance = this;
    }

    private void OnEnable()
    {
        Refresh();
        // firstTime comes from storage, so the seeding runs only while the saved flag is false; it
        // sets that flag, and the second Refresh loads the seeded values.
        if (!firstTime)
        {
            GameData.Instance.SetBool("firstTime", true);
            GameData.Instance.SetInt("diamonds", 90);
            GameData.Instance.SetBool("player0", true);
            nowPlayerID = 0;
            GameData.Instance.SetInt("nowPlayerID", nowPlayerID);
            Refresh();
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (showResultDlg)
        {
            // time stops on a multiple of 60, so every later wait is also 60 frames.
            time += 1;
            if (time % 60 == 0)
            {
                showResultDlg = false;
                // With ReviveNum at 1, the first wait opens the revive dialog and drops it to 0;
                // the next wait opens the result dialog.
                if(ReviveNum > 0)
                {
                    ReviveNum -= 1;
                    UI._instance.ShowDlg(DlgId.InSituReviveDlg);
                }
                else
                {
                    UI._instance.ShowDlg(DlgId.ResultDlg);
                }
               
            }
        }
    }

    /// <summary>
    /// Overwrites the fields from storage, so field changes that weren't saved are lost; missing
    /// integer keys load as 0.
    /// </summary>
    public void Refresh()
    {
        maxScore = GameData.Instance.GetInt("maxScore", 0);
        nowCard = GameData.Instance.GetInt("nowCard", 0);
        diamonds = GameData.Instance.GetInt("diamonds", 0);
        vibrateBool = GameData.Instance.GetBool("vibrateBool");
        soundBool = GameData.Instance.GetBool("soundBool");
        musicBool = GameData.Instance.GetBool("musicBool");
        nowBoxID = GameData.Instance.GetInt("nowBoxID", 0);
        haveCatNum = GameData.Instance.GetInt("haveCatNum", 0);
        nowPlayerID = GameData.Instance.GetInt("nowPlayerID", 0);
        firstTime = GameData.Instance.GetBool("firstTime");


    }

    //修改钻石
    public void addDiamonds(int addNum)
    {
        // Re-reads the saved total before adding, so storage wins over the field: a saved 90 plus
        // 30 stores and keeps 120.
        diamonds = GameData.Instance.GetInt("diamonds", 0);
        diamonds += addNum;
        GameData.Instance.SetInt("diamonds", diamonds);
    }
}
