/*
 * Drives the game's pop-up panels through frames and button events: the box and tank rewards, the
 * shop list, the gem tip, the rankings scroll, the Escape key and the ad SDK bridge. Each test
 * boots a scene, opens a panel and runs frames until its OK button or state appears. It clicks by
 * finding a child Button and invoking onClick, then checks the prefs, UserData fields and recorded
 * SDK calls that the panel changed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DialogTests
{
    [Fact]
    public void TheBoxRewardShowsItsGemsAndOkCreditsThemAndMovesOn()
    {
        PlayerPrefs.DeleteAll();
        // Box 1 is worth 80 gems in the box table, so OK should take the seeded 90 to 170. It
        // should also clear the three held cats and move the box counter to 2.
        GameData.Instance.SetInt("nowBoxID", 1);
        GameData.Instance.SetInt("haveCatNum", 3);
        Game.Load(keepSave: true);
        UI._instance.ShowDlg(DlgId.RunIngDlg);
        ShowNewInfo reward = UI._instance.showNewInfo.GetComponent<ShowNewInfo>();
        reward.gameObject.SetActive(true);
        Assert.False(reward.OkBtn.activeSelf);
        Game.RunUntil(() => reward.OkBtn.activeSelf, 40);
        Assert.Equal("Gems+80", reward.DiamondsText.text);

        Game.Click(reward.gameObject, "OkBtn");
        Game.RunUntil(() => !reward.gameObject.activeSelf, 40);
        Assert.Equal(170, GameData.Instance.GetInt("diamonds"));
        Assert.Equal(0, UserData._instance.haveCatNum);
        Assert.Equal(2, UserData._instance.nowBoxID);
        Assert.True(Player._instant.moveBool1);
        Assert.False(Game.Dlg(DlgId.ResultDlg).activeSelf);
    }

    [Fact]
    public void ATankRewardShowsTheTankAndAGemRewardCreditsItsGems()
    {
        Game.Load();
        UI._instance.ShowDlg(DlgId.ShopDlg);
        ShopDlg._instance.showPlayer.SetActive(false);
        ShowAddPlayer reward = UI._instance.ShowAddPlayer.GetComponent<ShowAddPlayer>();
        // With type left unset after a fresh load, the panel shows the tank for nowPlayerID (here
        // 2). OK then adds no gems and reshows the shop's tank view that was hidden.
        UserData._instance.nowPlayerID = 2;
        reward.gameObject.SetActive(true);
        Game.RunUntil(() => reward.OkBtn.activeSelf, 40);
        Assert.True(reward.ShowTanke.activeSelf);
        Assert.Equal(reward.showTanke[2], reward.TankeImg.sprite);
        Game.Click(reward.gameObject, "OkBtn");
        Assert.False(reward.gameObject.activeSelf);
        Assert.True(ShopDlg._instance.showPlayer.activeSelf);
        Assert.Equal(90, UserData._instance.diamonds);

        // Setting type to diamonds turns the same panel into a gem reward. The tank view stays
        // hidden and OK credits addDiamondsNum: 90 + 30 = 120.
        UserData._instance.type = "diamonds";
        UserData._instance.addDiamondsNum = 30;
        reward.gameObject.SetActive(true);
        Game.RunUntil(() => reward.OkBtn.activeSelf, 40);
        Assert.Equal("Gems+30", reward.DiamondsText.text);
        Assert.False(reward.ShowTanke.activeSelf);
        Game.Click(reward.gameObject, "OkBtn");
        Game.RunUntil(() => !reward.gameObject.activeSelf, 40);
        Assert.Equal(120, GameData.Instance.GetInt("diamonds"));
    }

    [Fact]
    public void TheShopShowsEachTankWithItsPriceAndState()
    {
        PlayerPrefs.DeleteAll();
        // Only tank 1 is marked owned, so it shows the choose button while unowned tank 2 shows
        // the buy button. Tank 0, the current one, alone shows OK.
        GameData.Instance.SetBool("player1", true);
        Game.Load(keepSave: true);
        UI._instance.ShowDlg(DlgId.ShopDlg);
        Engine.Frame();
        PlayerItem[] items = ShopDlg._instance.playerItems.ToArray();
        Assert.Equal("Hunter", items[1].tankeName.text);
        Assert.Equal("200", items[1].num.text);
        Assert.True(items[1].diamondsImg.activeSelf);
        Assert.Equal(200, items[1].payNum);
        // Tank 3's price entry {2, 6} shows as 6元 with no gem icon, while tank 1 shows 200 with
        // the gem icon.
        Assert.Equal("6元", items[3].num.text);
        Assert.False(items[3].diamondsImg.activeSelf);
        Assert.Equal(ShopDlg._instance.TanKeImg[3], items[3].tankeImg.sprite);
        Assert.True(items[1].choiceBtn.activeSelf);
        Assert.False(items[1].butBtn.activeSelf);
        Assert.False(items[2].choiceBtn.activeSelf);
        Assert.True(items[2].butBtn.activeSelf);
        Assert.True(items[0].okBtn.activeSelf);
        Assert.False(items[1].okBtn.activeSelf);
    }

    [Fact]
    public void TheGemTipClosesOnItsExitButtonOnly()
    {
        Game.Load();
        GameObject tip = UI._instance.notEnoughTiShi;
        tip.SetActive(true);
        // Registering another panel's OK button leaves the tip open; only its own ExitBtn closes
        // it.
        tip.GetComponent<NotEnoughTiShi>().onBtnLisenter(UI._instance.showNewInfo.transform.Find("OkBtn").GetComponent<Button>());
        Assert.True(tip.activeSelf);
        Game.Click(tip, "ExitBtn");
        Assert.False(tip.activeSelf);
    }

    [Fact]
    public void ReleasingTheDragAtTheTopShowsTheWorldRankings()
    {
        // Rows are uploaded to the ranking server before the prefs reset, so the fetch below has
        // four entries.
        foreach (string row in new[] { "Ann,900,1", "Bob,700,2", "Cid,500,3", "Me,300,4" })
        {
            RankingServer.Request((int)RPC.UploadMaxScore, row);
        }
        PlayerPrefs.DeleteAll();
        GameData.Instance.SetInt("maxScore", 300);
        Game.Load(keepSave: true);
        UI._instance.RankingsDlg.SetActive(true);
        RankingsScrollView scroll = UI._instance.RankingsDlg.transform.Find("ScrollView").GetComponent<RankingsScrollView>();
        // With the bar at 0.5, the drag end fetches nothing and the first row stays blank. At 0 it
        // fetches and fills the rows.
        scroll.bar.value = 0.5f;
        scroll.OnEndDrag(new PointerEventData());
        Assert.Equal("", scroll.rankingsDlg.rankItems[0].NickName.text);

        scroll.bar.value = 0;
        scroll.OnEndDrag(new PointerEventData());
        Assert.Equal("3", GameData.Instance.GetString("myrankIndex"));
        RankItem[] rows = scroll.rankingsDlg.rankItems.ToArray();
        Assert.Equal(new[] { "1", "Ann", "900" }, new[] { rows[0].RankIndex.text, rows[0].NickName.text, rows[0].Score.text });
        Assert.Equal(rows[0].AvatarImage[1], rows[0].AvatarID.sprite);
        // Each of the four rows takes its score colour from textColor by its position, and only
        // the fourth row shows its background. With four rows returned, the fifth row stays
        // hidden.
        Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { rows[0], rows[1], rows[2], rows[3] }.Select(r => r.textColor.IndexOf(r.Score.color)));
        Assert.Equal(new[] { false, false, false, true }, new[] { rows[0], rows[1], rows[2], rows[3] }.Select(r => r.Bg.activeSelf));
        Assert.False(rows[4].gameObject.activeSelf);
    }

    [Fact]
    public void EscapeOpensTheExitDialogOrAsksTheSdkToExit()
    {
        Game.Load();
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(UI._instance.exitGameDlg.activeSelf);

        UI._instance.exitGameDlg.SetActive(false);
        // With havaAndroidExit set to "0", Escape no longer opens the exit dialog and asks the SDK
        // to exit instead.
        UserData._instance.havaAndroidExit = "0";
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.False(UI._instance.exitGameDlg.activeSelf);
        Assert.Contains("com.cloud.sdk.controls.SDKControl.doExit()", AndroidJavaObject.calls);
    }

    [Fact]
    public void AdsAskTheSdkAndAClosedVideoRunsItsCallbackOnce()
    {
        Game.Load();
        AndroidJavaObject.calls.Clear();
        int rewarded = 0;
        ShowAdTool ads = ShowAdTool._instance;
        ads.ShowAdUnity("Banner", 2, () => rewarded++);
        ads.ShowAdUnity("Video", 1);
        ads.CloseBanner();
        ads.Vibrate();
        // Showing a banner records bannerVISIBILITY before the showAd call. The calls are compared
        // with the Java class prefix cut off.
        Assert.Equal(new[] { "bannerVISIBILITY()", "showAd(Banner, 2)", "showAd(Video, 1)", "bannerGONE()", "vibrations()" },
            AndroidJavaObject.calls.ConvertAll(c => c.Substring("com.cloud.sdk.controls.SDKControl.".Length)));

        Time.timeScale = 0;
        // An error callback only restores timeScale to 1. The first VideoClose also runs the
        // callback passed with the Banner call, and a second close does not run it again.
        ads.ToUnity("VideoError");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, rewarded);
        Time.timeScale = 0;
        ads.ToUnity("VideoClose");
        ads.ToUnity("VideoClose");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, rewarded);
    }
}
