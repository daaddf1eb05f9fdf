/*
 * Boots the scene from empty prefs and checks the first-start seeds: 90 gems, the first-time and
 * tank-0 flags, five loaded sounds, the SDK queries made at start, the main dialog open, the FPS
 * panel hidden and only the first tank shown. It then writes prefs straight into GameData and
 * reloads with keepSave, so the second boot must read them back instead of seeding. A second test
 * checks values read from the config tables.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstStartSeedsGemsAndTankZeroAndALaterStartKeepsTheSave()
    {
        Game.Load();
        Assert.Equal(90, UserData._instance.diamonds);
        Assert.True(GameData.Instance.GetBool("firstTime"));
        Assert.True(GameData.Instance.GetBool("player0"));
        Assert.Equal(0, UserData._instance.nowPlayerID);
        Assert.Equal(5, AudioManager.Instance._soundDictionary.Count);
        Assert.Equal("Sui", AudioManager.Instance._soundDictionary["Sui"].name);
        foreach (string flag in new[] { "yesOrNoVideo", "doHavaAndroidExit", "showFPS" })
        {
            Assert.Contains("com.cloud.sdk.controls.SDKControl." + flag + "()", AndroidJavaObject.calls);
        }
        Assert.True(Game.Dlg(DlgId.MainDlg).activeSelf);
        Assert.False(Game.Dlg(DlgId.RunIngDlg).activeSelf);
        Assert.False(UI._instance.FPS.activeSelf);
        Assert.Equal(new Vector3(0, 0, -9.78f), Player._instant.transform.position);
        Assert.Equal(new[] { true, false, false, false }, Player._instant.showTanKe.ConvertAll(t => t.activeSelf));

        // These writes go to the save store, not to UserData, so the asserts after the reload show
        // that Load(keepSave: true) reads them rather than reseeding.
        GameData.Instance.SetInt("diamonds", 33);
        GameData.Instance.SetInt("nowPlayerID", 2);
        GameData.Instance.SetInt("Music", 1);
        Game.Load(keepSave: true);
        Assert.Equal(33, UserData._instance.diamonds);
        // The saved nowPlayerID of 2 leaves only the third tank model active.
        Assert.Equal(new[] { false, false, true, false }, Player._instant.showTanKe.ConvertAll(t => t.activeSelf));
        Assert.Equal(1, AudioManager.Instance.Music);
    }

    [Fact]
    public void ConfigListLoadsTheShippedTables()
    {
        ConfigList config = ConfigList.Instance;
        Assert.Equal("Scout", config.TankeConfig.GetInfo(0).Name);
        Assert.Equal(new List<int> { 2, 6 }, config.TankeConfig.GetInfo(3).Price);
        Assert.Equal(80, config.BoxInfoConfig.GetInfo(1).Diamonds);
        Assert.Equal(2, config.cardConfig._CardInfo.Count);
        CardInfo card = config.cardConfig.GetInfo(1);
        Assert.Equal(new List<int> { 5, 6, 7 }, card.PagodaNum);
        Assert.Equal(new List<int> { 1, 0, 1 }, card.ObstacleId);
        Assert.Equal(new List<float> { 1.5f, 2, 3 }, card.ObstacSpeed);
        Assert.Equal((0, 15, 1, 4), (card.Road, card.RotationAngle, card.PagodaType, card.Num));
    }
}
