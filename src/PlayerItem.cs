/*
 * Shop entry for one tank. Info fills its name, image and price from the tank config and the saved
 * purchase flags, and Update keeps the selected mark in step with the current player ID every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerItem : MonoBehaviour
{
    [Header("已经选中的按钮")]
    public GameObject okBtn;
    [Header("坦克的名字")]
    public Text tankeName;
    [Header("显示的坦克的图片")]
    public Image tankeImg;
    [Header("选择按钮")]
    public GameObject choiceBtn;
    [Header("购买按钮")]
    public GameObject butBtn;
    [Header("需要的钻石的数量")]
    public Text num;
    [Header("当前自己的ID")]
    public int myId;
    [Header("钻石图片")]
    public GameObject diamondsImg;
    [Header("需要的钻石的数量")]
    public int payNum;
    private void Update()
    {
        // Runs every frame, so the chosen tank always hides its buy button; the choose button is
        // left as Info set it.
        if (UserData._instance.nowPlayerID == myId)
        {
            butBtn.SetActive(false);
            okBtn.SetActive(true);
        }
        else
        {
            okBtn.SetActive(false);
        }
    }

    public void Info(int i)
    {
        //找到坦克ID
        TankeConfig tankeConfig = ConfigList.Instance.TankeConfig;
        //是否被购买
        bool havaBuy = GameData.Instance.GetBool("player" + i.ToString());
        myId = i;
        if (havaBuy)
        {
            butBtn.SetActive(false);
            choiceBtn.SetActive(true);
        }
        //给相应坦克赋值
        tankeName.text = tankeConfig.GetInfo(i).Name;
        // Price[0] picks the currency and Price[1] holds the amount: {1, 200} shows the diamond
        // icon with "200" shifted right by 13, and any other first value shows "200元" with no
        // icon.
        if (tankeConfig.GetInfo(i).Price[0] == 1)
        {
            diamondsImg.SetActive(true);
            num.transform.localPosition = new Vector3(13, 0, 0);
            num.text = tankeConfig.GetInfo(i).Price[1].ToString();
        }
        else
        {
            diamondsImg.SetActive(false);
            num.transform.localPosition = new Vector3(0, 0, 0);
            num.text = tankeConfig.GetInfo(i).Price[1].ToString() + "元";
        }
        // The sprite index is the tank ID itself, so ShopDlg.TanKeImg needs an entry for every ID
        // passed in.
        tankeImg.sprite = ShopDlg._instance.TanKeImg[i];
        payNum = tankeConfig.GetInfo(i).Price[1];
        // For a tank other than the current one, a saved "player"+ID flag shows the choose button.
        if (UserData._instance.nowPlayerID != myId)
        {
            string name = "player" + i.ToString();
            bool show = GameData.Instance.GetBool(name, false);

            if (show)
            {
                choiceBtn.SetActive(true);
            }

        }
    }
}
