/*
 * Checks game rules on a booted scene: the pool's take and restore cycle, play past the end of the
 * card and box tables, and the tower sequence wrapping after the last tower. It also checks that a
 * bullet hitting the obstacle kills the player and opens the revive or result dialog. Tests set
 * prefs or fields, run frames until a state is reached and check counters in UserData,
 * PagodaParent and BulletAdmin.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void APoolHandsAnIdleUnitOutAgainAndAUnitRestoredTwiceOnce()
    {
        Game.Load();
        Pool_Comp pool = Singletons.Get<Pool_Comp>("Pool_Test");
        pool.getList<ShootingItem>().setTemplate(ShootingPool._instance.shootingItem);
        ShootingItem unit = pool.takeUnit<ShootingItem>();
        Assert.Equal(Pool_Type.Work, unit.state().InPool);
        // A second restore changes nothing. The idle unit is then handed out first and
        // reactivated, and the next take makes a new unit because that one is working.
        unit.restore();
        unit.restore();
        Assert.False(unit.gameObject.activeSelf);
        Assert.Equal(Pool_Type.Idle, unit.state().InPool);
        Assert.Same(unit, pool.takeUnit<ShootingItem>());
        Assert.True(unit.gameObject.activeSelf);
        Assert.NotSame(unit, pool.takeUnit<ShootingItem>());
    }

    [Fact]
    public void ACardPastTheTablePlaysAConfiguredOneAndScoresItsIndexPlusOne()
    {
        PlayerPrefs.DeleteAll();
        // Card 7 lies past the two-card table, so a configured card is played instead, with a
        // first tower of 3 or 4 blocks. The first hit scores 7 + 1 = 8.
        GameData.Instance.SetInt("nowCard", 7);
        Game.Load(keepSave: true);
        Game.StartShooting();
        Assert.Contains(PagodaParent._instance.objList.Count, new[] { 3, 4 });
        Game.RunUntil(() => UserData._instance.nowScore > 0);
        Assert.Equal(8, UserData._instance.nowScore);
    }

    [Fact]
    public void ABoxPastTheTableShowsTheLastBoxsGemsAndOkCreditsThem()
    {
        PlayerPrefs.DeleteAll();
        // Box 5 is past the table, so the reward is the last box's 200 gems: 90 + 200.
        GameData.Instance.SetInt("nowBoxID", 5);
        Game.Load(keepSave: true);
        UI._instance.ShowDlg(DlgId.RunIngDlg);
        ShowNewInfo reward = UI._instance.showNewInfo.GetComponent<ShowNewInfo>();
        reward.gameObject.SetActive(true);
        Game.RunUntil(() => reward.OkBtn.activeSelf, 40);
        Assert.Equal("Gems+200", reward.DiamondsText.text);
        Game.Click(reward.gameObject, "OkBtn");
        Game.RunUntil(() => !reward.gameObject.activeSelf, 40);
        Assert.Equal(90 + 200, UserData._instance.diamonds);
    }

    [Fact]
    public void TheLastTowerGetsExtraBulletsAndThenTheOrderStartsAgain()
    {
        Game.Load();
        PagodaParent pagodas = PagodaParent._instance;
        Game.RunUntil(() => pagodas.objList.Count > 0);
        // From tower 1, InitInfo moves to tower 2 with 5 blocks and 5 + 1 bullets plus 3 extra.
        // After the last tower it wraps to 0 with 3 blocks and 4 bullets.
        pagodas.nowPagodaNum = 1;
        pagodas.InitInfo();
        Assert.Equal(2, pagodas.nowPagodaNum);
        Assert.Equal(5, pagodas.objList.Count);
        Assert.Equal(6 + 3, BulletAdmin._instance.bulletNum);
        pagodas.InitInfo();
        Assert.Equal(0, pagodas.nowPagodaNum);
        Assert.Equal(3, pagodas.objList.Count);
        Assert.Equal(4, BulletAdmin._instance.bulletNum);
    }

    [Theory]
    [InlineData(1, DlgId.InSituReviveDlg)]
    [InlineData(0, DlgId.ResultDlg)]
    public void HittingTheObstacleKillsThenOpensReviveOrResult(int revives, DlgId opened)
    {
        Game.Load();
        Game.StartShooting();
        UserData._instance.ReviveNum = revives;
        Obstacle obstacle = Game.Road.obstacleList[0].GetComponent<Obstacle>();
        // The obstacle is stopped at 180 degrees so that it blocks the bullet. The bullet rebounds
        // toward the player, scoring stays 0, and the dialog opens within 61 frames, using up a
        // revive if one is left.
        obstacle.rotateSpeed = 0;
        obstacle.moveHuan.localRotation = Quaternion.Euler(0, 180, 0);
        Game.RunUntil(() => UserData._instance.die, 120);
        Bullet bullet = Singletons.Get<Pool_Comp>("Pool_Bullet").transform.Find("Bullet(Clone)").GetComponent<Bullet>();
        Assert.True(bullet.rebound);
        float z = bullet.transform.localPosition.z;
        Engine.Frame();
        Assert.True(bullet.transform.localPosition.z < z);
        Assert.Equal(0, UserData._instance.nowScore);
        Game.RunUntil(() => Game.Dlg(opened).activeSelf, 61);
        Assert.False(Game.Dlg(DlgId.RunIngDlg).activeSelf);
        Assert.Equal(0, UserData._instance.ReviveNum);
    }
}
