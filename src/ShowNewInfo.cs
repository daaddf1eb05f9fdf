/*
 * Reward popup for an opened box. On enable it hides its parts and plays the box animation, then
 * shows the diamond amount that the box config gives for the current box ID, along with an OK
 * button. Pressing OK plays the add-diamond animation, then credits the diamonds, clears the saved
 * cat count, advances the saved box ID, refreshes the user data and the running dialog, and hides
 * itself, opening the result dialog when the running dialog asks for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNewInfo : MonoBehaviour
{
    [Header("盒子炸开的动画")]
    public Animation ShowNewAnim;
    [Header("钻石")]
    public GameObject ShowDiamonds;

    [Header("钻石动画")]
    public Animation ShowDiamondsAmin;

    [Header("钻石增加")]
    public GameObject AddDiamond;

    [Header("钻石增加动画")]
    public Animation AddDiamondAnim;

    [Header("确定按钮")]
    public GameObject OkBtn;

    [Header("钻石的数量")]
    public Text DiamondsText;

    /// <summary>
    /// Set when the box animation ends and read when OK finishes, so the amount credited is the
    /// amount displayed.
    /// </summary>
    private int num;
    private void OnEnable()
    {
        ShowDiamonds.SetActive(false);
        OkBtn.SetActive(false);
        AddDiamond.SetActive(false);
        ShowNewAnim.Play("ShowNewAnim");
        StartCoroutine(UI._instance.AnimListener(ShowNewAnim, "ShowNewAnim", () =>
        { //播放的点
            ShowDiamonds.SetActive(true);
            //拿到盒子ID
            BoxInfoConfig BoxInfoConfig = ConfigList.Instance.BoxInfoConfig;
            // The box ID is UserData.nowBoxID, which Refresh loads from the saved "nowBoxID"; it
            // must exist in BoxInfoConfig.
            num = BoxInfoConfig.GetInfo(UserData._instance.nowBoxID).Diamonds;
            DiamondsText.text = "Gems+" + num.ToString();
            OkBtn.SetActive(true);
        }));
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onBtnLisenter(Button btn)
    {

        switch (btn.name)
        {
            case "OkBtn":
                // OK hides itself first, so it can't be pressed again while the add animation
                // plays.
                OkBtn.SetActive(false);
                ShowDiamonds.SetActive(false);
                AddDiamond.SetActive(true);
                AddDiamondAnim.Play("AddDiamondAnim");
                StartCoroutine(UI._instance.AnimListener(AddDiamondAnim, "AddDiamondAnim", () =>
                {
                    //增加钻石的地方
                    UserData._instance.addDiamonds(num);
                    Player._instant.moveBool1 = true;
                    GameData.Instance.SetInt("haveCatNum", 0);
                    int NowBoxId = GameData.Instance.GetInt("nowBoxID");
                    NowBoxId += 1;
                    // The box ID grows in storage and Refresh then loads it into UserData, so the
                    // next popup shows the next box's reward, e.g. 2 becomes 3.
                    GameData.Instance.SetInt("nowBoxID", NowBoxId);
                    UserData._instance.Refresh();
                    RunIngDlg._instance.info();
                    if (RunIngDlg._instance.resultDlg)
                    {
                        UI._instance.ShowDlg(DlgId.ResultDlg);
                    }

                    this.gameObject.SetActive(false);
                }));
                break;
        }
    }

    /// <summary>
    /// Runs the same post-reward steps as the OK callback, without waiting on an animation.
    /// </summary>
    private void BackAmin()
    {
        //增加钻石的地方
        UserData._instance.addDiamonds(num);
        Player._instant.moveBool1 = true;
        GameData.Instance.SetInt("haveCatNum", 0);
        int NowBoxId = GameData.Instance.GetInt("nowBoxID");
        NowBoxId += 1;
        GameData.Instance.SetInt("nowBoxID", NowBoxId);
        UserData._instance.Refresh();
        RunIngDlg._instance.info();
        if (RunIngDlg._instance.resultDlg)
        {
            UI._instance.ShowDlg(DlgId.ResultDlg);
        }

        this.gameObject.SetActive(false);
    }
}
