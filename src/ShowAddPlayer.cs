/*
 * Plays a reward reveal. OnEnable hides the reward parts and plays the opening animation. Once
 * UI.AnimListener reports the animation finished, it shows either the tank sprite for the selected
 * player id, when UserData.type is "player", or the gem count otherwise, and then the OK button.
 * Pressing OK hides the panel and shows ShopDlg's showPlayer if a ShopDlg exists; for gems it
 * first plays the add animation and credits addDiamondsNum only when that animation ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*
 * 添加角色的动画展示
 */
public class ShowAddPlayer : MonoBehaviour
{
    [Header("盒子炸开的动画")]
    public Animation ShowNewAnim;
    [Header("钻石")]
    public GameObject ShowDiamonds;
    [Header("钻石动画")]
    public Animation ShowDiamondsAmin;
    [Header("坦克")]
    public GameObject ShowTanke;
    [Header("坦克展示动画")]
    public Animation ShowTankeAmin;
    [Header("钻石增加")]
    public GameObject AddDiamond;
    [Header("钻石增加动画")]
    public Animation AddDiamondAnim;
    [Header("确定按钮")]
    public GameObject OkBtn;
    [Header("钻石的数量")]
    public Text DiamondsText;
    
    
    private int num;
    [Header("显示对应的坦克的图片")]
    public List<Sprite> showTanke;
    [Header("坦克")]
    public Image TankeImg;
    
    
    void OnEnable()
    {
        ShowDiamonds.SetActive(false);
        ShowTanke.SetActive(false);
        AddDiamond.SetActive(false);
        OkBtn.SetActive(false);
        ShowNewAnim.Play("ShowNewAnim");
        StartCoroutine(UI._instance.AnimListener(ShowNewAnim, "ShowNewAnim", () =>
        {
            //是坦克
            if (UserData._instance.type == "player")
            {
                ShowTanke.SetActive(true);
                ShowTankeAmin.Play("ShowDiamonds");
                // showTanke is indexed by the selected player id, so it needs one sprite for each
                // player.
                TankeImg.sprite = showTanke[UserData._instance.nowPlayerID];    
            }//钻石
            else
            {
                ShowDiamonds.SetActive(true);
                ShowDiamondsAmin.Play("ShowDiamonds");
                DiamondsText.text = "Gems+" + UserData._instance.addDiamondsNum;

            }

            OkBtn.SetActive(true);
        }));
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    //按钮统一回调 btn当前点的那个按钮
    public void onBtnLisenter(Button btn)
    {
        // Buttons are told apart by their GameObject name, and only "OkBtn" has an action.
        switch (btn.name)
        {
            case "OkBtn":
                OkBtn.SetActive(false);
                if (UserData._instance.type != "player")
                {
                    ShowDiamonds.SetActive(false);
                    AddDiamond.SetActive(true);
                    AddDiamondAnim.Play("AddDiamondAnim");
                    StartCoroutine(UI._instance.AnimListener(AddDiamondAnim, "AddDiamondAnim", () =>
                    {
                        // The gems are added inside the add animation's callback, before the panel
                        // hides itself.
                        UserData._instance.addDiamonds(UserData._instance.addDiamondsNum);
                        if (ShopDlg._instance != null)
                        {
                            ShopDlg._instance.showPlayer.SetActive(true);
                        }
                        this.gameObject.SetActive(false);
                    }));   
                }
                else
                {
                    if (ShopDlg._instance != null)
                    {
                        ShopDlg._instance.showPlayer.SetActive(true);
                    }
                    this.gameObject.SetActive(false);
                }
                break;
            default:
                break;
            
        }
    }
}
