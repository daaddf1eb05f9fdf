/*
 * Central dialog switcher held as a static instance. ShowDlg activates the one DlgList entry at
 * the given DlgId and hides the rest. AnimListener is a coroutine that other components start to
 * run a callback once a named animation stops playing. Each frame, the shooting overlay shows only
 * while the main or running dialog is active, and Escape is routed either to the SDK exit or to
 * the game's own exit dialog, as UserData says.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//对话框Id
public enum DlgId
{
    /// <summary>
    /// NoDlg is -1, so ShowDlg(NoDlg) matches no index and hides every dialog.
    /// </summary>
    NoDlg = -1,
    MainDlg = 0,
    ResultDlg = 1,
    RunIngDlg = 2,
    InSituReviveDlg = 3,
    ShopDlg = 4,
};

public class UI : MonoBehaviour
{
    public static UI _instance;
    [Header("界面列表")]
    public List<GameObject> DlgList;

    [Header("射击屏幕检测Dlg")]
    public GameObject ShootingDlg;

    [Header("是否第一次进来")]
    public bool showLogoAnim;
    [Header("奖励钻石界面跑的时候专用")]
    public GameObject showNewInfo;
    [Header("钻石不足界面")]
    public GameObject notEnoughTiShi;

    [Header("奖励界面")]
    public GameObject ShowAddPlayer;

    [Header("排行榜界面")]
    public GameObject RankingsDlg;

    [Header("退出游戏界面")]
    public GameObject exitGameDlg;

    [Header("FPS节点")]
    public GameObject FPS;

    private void Awake()
    {
        _instance = this;
    }

    private void OnEnable()
    {
        exitGameDlg.SetActive(false);
        // Enabling the UI always resets it to the main dialog with the exit dialog closed.
        ShowDlg(DlgId.MainDlg);
    }
    // Start is called before the first frame update
    void Start()
    {
        // Reads the flag ShowAdTool stored; ShowAdTool.ShowFPS sets the same node itself when UI
        // already exists.
        if (UserData._instance.showFPS == "1")
        {
            FPS.SetActive(true);
        }
        else
        {
            FPS.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // DlgList order must match DlgId values.
        if (DlgList[(int)DlgId.MainDlg].activeInHierarchy || DlgList[(int)DlgId.RunIngDlg].activeInHierarchy)
        {
            this.ShootingDlg.SetActive(true);
        }
        else
        {
            this.ShootingDlg.SetActive(false);
        }
        ExitGame();
    }

    public void ExitGame()
    {
        //退出app
        if (Input.GetKeyDown(KeyCode.Escape))
        {//监听返回键
         //走sdk退出
            if (UserData._instance.havaAndroidExit == "0")
            {
                ShowAdTool._instance.DoExit();
            }
            else
            {
                exitGameDlg.SetActive(true);
            }
           
        }
    }

    public void onBtnLisenter(Button btn)
    {

    }

    /// <summary>
    /// 显示对应Id的界面，其余界面隐藏
    /// </summary>
    /// <param name="dlgId"></param>
    public void ShowDlg(DlgId dlgId)
    {
        for (int i = 0; i < DlgList.Count; i++)
        {
            // An ID at or beyond DlgList.Count activates nothing and hides every entry.
            if (i == (int)dlgId)
            {
                DlgList[i].SetActive(true);
            }
            else
            {
                DlgList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 动画监听
    /// </summary>
    /// <param name="anin">等待的动画</param>
    /// <param name="animName">动画的名字</param>
    /// <param name="act">播放完之后调用的处理(null是没有处理)</param>
    public IEnumerator AnimListener(Animation anin, string animName, System.Action act = null)
    {
        // Checks once per frame; if the animation isn't playing at the first check, the callback
        // runs at once, inside the StartCoroutine call.
        while (true)
        {
            // IsPlaying当前在播放
            if (anin.IsPlaying(animName))
            {
                yield return null;
            }
            else
            {
                if (act != null)
                {
                    act();
                }
                break;
            }
        }
    }
}
