/*
 * Plays the main run on a booted scene: the start press, the road's route, towers and cages, the
 * tower rising, the gun's bullet count and timing, and hits that score and sink the obstacle. It
 * continues through freeing the cat, the last bullet opening the box, and the tank driving on to
 * the next tower. Tests run frames until a flag on Player, PagodaParent, BulletAdmin or UserData
 * flips, then check positions, counts and dialogs. Pooled objects are found by name under the
 * Pool_Comp singletons.
 */
using System.Collections.Generic;
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RunTests
{
    [Fact]
    public void PressingStartHidesTheLogoThenOpensTheRunningDialog()
    {
        Game.Load();
        Object.FindObjectOfType<OnButtonPressed>().OnPointerDown(new PointerEventData());
        // The press starts the logo's hide animation. The running dialog appears after more than
        // 10 frames, within 50.
        Assert.True(MainDlg._instance.logoAnim.IsPlaying("LogoHide"));
        Engine.Frames(10);
        Assert.False(Game.Dlg(DlgId.RunIngDlg).activeSelf);
        Game.RunUntil(() => Game.Dlg(DlgId.RunIngDlg).activeSelf, 40);
        Assert.False(Game.Dlg(DlgId.MainDlg).activeSelf);
        Assert.True(RunIngDlg._instance != null);
    }

    [Fact]
    public void TheRoadGivesThePlayerItsRouteTowersAndCages()
    {
        Game.Load();
        Assert.Equal(0, UserData._instance.ReviveNum);
        // The route has five points; at the third, (8, 0, -12), the tank faces 90 degrees in y.
        Assert.Equal(5, Player._instant._routePoint.Count);
        Assert.Equal(new Vector3(8, 0, -12), Player._instant._routePoint[2]);
        Assert.Equal(Quaternion.Euler(0, 90, 0), Player._instant._rotationPoint[2]);
        Assert.Equal(new Vector3(17.78f, 0, -12), UserData._instance._pagodaPoint[1]);
        Assert.Equal(3, PagodaParent._instance._pagodaNumList.Count);
        List<GameObject> items = Game.Road.itemList;
        // The road holds two cages (type 0) and a box (type 1), the box standing at (4, 0,
        // -29.78).
        Assert.Equal(new[] { 0, 0, 1 }, items.ConvertAll(i => i.GetComponent<Item>().itemType));
        Assert.Equal(new Vector3(4, 0, -29.78f), items[2].transform.position);
        Assert.True(items[2].GetComponent<Item>().box.activeInHierarchy);

        // With a video a revive is given; the test road comes from a pool of its own.
        UserData._instance.haveVideo = "1";
        // With haveVideo "1" a new road grants one revive. The Test switch builds that road under
        // Pool_roadTest, and it is the only road kept.
        RoadParent._instance.testOk.Test = true;
        RoadParent._instance.CreateRoad();
        Assert.Equal(1, UserData._instance.ReviveNum);
        Assert.Single(RoadParent._instance.roadList);
        Assert.Equal(Singletons.Get<Pool_Comp>("Pool_roadTest").transform, Game.Road.transform.parent);
    }

    [Fact]
    public void ATowerRisesFromTheCardWithItsCageAndObstacle()
    {
        Game.Load();
        PagodaParent pagodas = PagodaParent._instance;
        Game.RunUntil(() => pagodas.objList.Count > 0);
        // The first tower has 3 blocks and 4 bullets, one more than the blocks, and block 1 is
        // turned 20 degrees.
        Assert.Equal(3, pagodas.objList.Count);
        Assert.Equal(4, BulletAdmin._instance.bulletNum);
        Assert.Equal(Quaternion.Euler(0, 20, 0), pagodas.objList[1].transform.localRotation);
        // While the tower rises its blocks are hidden, and the first cage is moved under the
        // tower's point, leaving 2 items on the road.
        Game.RunUntil(() => pagodas.pagodaUpBool);
        Assert.All(pagodas.objList, block => Assert.False(block.activeSelf));
        Assert.Equal(pagodas.point, pagodas._itemList[0].transform.parent);
        Assert.Equal(2, Game.Road.itemList.Count);

        // Once the tower is up, the obstacle starts turning at speed 1 and rises. Shooting begins
        // only after that, within 70 frames.
        Game.RunUntil(() => pagodas.pagodaUpOver);
        Assert.All(pagodas.objList, block => Assert.True(block.activeSelf));
        Obstacle obstacle = Game.Road.obstacleList[0].GetComponent<Obstacle>();
        Assert.Equal(1, obstacle.rotateSpeed);
        Assert.True(obstacle.upBool);
        Assert.False(BulletAdmin._instance.shooting);
        Game.RunUntil(() => BulletAdmin._instance.shooting, 70);
        Assert.True(UserData._instance.obstacleUpOver);
        Quaternion turn = obstacle.moveHuan.localRotation;
        Engine.Frame();
        Assert.NotEqual(turn, obstacle.moveHuan.localRotation);

        // NextPagoda moves on to tower 1, with 4 blocks and 5 bullets.
        pagodas.NextPagoda();
        Game.RunUntil(() => pagodas.nowPagodaNum == 1);
        Assert.Equal(4, pagodas.objList.Count);
        Assert.Equal(5, BulletAdmin._instance.bulletNum);
    }

    [Fact]
    public void TheGunFiresEverySixFramesUntilItsBulletsAreSpent()
    {
        Game.Load();
        Game.RunUntil(() => BulletAdmin._instance.shooting);
        // Shooting spends no bullets before the running dialog is shown.
        Engine.Frames(30);
        Assert.Equal(4, BulletAdmin._instance.bulletNum);

        UI._instance.ShowDlg(DlgId.RunIngDlg);
        // Once the dialog is shown, one bullet goes in 6 frames and the shot pitch is 1.06.
        Engine.Frames(6);
        Assert.Equal(3, BulletAdmin._instance.bulletNum);
        Assert.Equal(1.06f, ShootingPool._instance.pitchValue, 3);
        Bullet bullet = Singletons.Get<Pool_Comp>("Pool_Bullet").transform.Find("Bullet(Clone)").GetComponent<Bullet>();
        float z = bullet.transform.localPosition.z;
        Engine.Frame();
        // The bullet moves 10/60 in z per frame and none in x.
        Assert.Equal(z + 10 / 60f, bullet.transform.localPosition.z, 3);
        Assert.Equal(0, bullet.transform.localPosition.x);
        Assert.True(Player._instant.playerCubeAnim.IsPlaying("Shake"));

        Game.RunUntil(() => !BulletAdmin._instance.shooting);
        Assert.Equal(0, BulletAdmin._instance.bulletNum);
        Engine.Frame();
        // With the bullets spent, the pitch is back to 1, the shake stops and the tank body
        // returns to y 0.192. With sound off, a new shot keeps pitch 1.
        Assert.Equal(1, ShootingPool._instance.pitchValue);
        Assert.False(Player._instant.playerCubeAnim.IsPlaying("Shake"));
        Assert.Equal(new Vector3(0, 0.192f, 0), Player._instant.playerCube.transform.localPosition);
        UserData._instance.soundBool = true;
        ShootingPool._instance.Create();
        Assert.Equal(1, ShootingPool._instance.pitchValue);
        // The cage's bullet flies on through it and goes back to its pool at z 23.
        Game.RunUntil(() => !Singletons.Get<Pool_Comp>("Pool_Bullet").transform.Find("Bullet(Clone)").gameObject.activeInHierarchy && Player._instant.moveBool1 == false && UserData._instance.haveCatNum == 1);
    }

    [Fact]
    public void HittingBlocksScoresLowersTheTowerAndSinksTheObstacle()
    {
        Game.Load();
        Game.StartShooting();
        PagodaParent pagodas = PagodaParent._instance;
        GameObject bottom = pagodas.objList[0];
        // The first hit scores 1, hides the bottom block, lowers the tower by 0.5, starts the
        // flash effect and vibrates through the SDK.
        Game.RunUntil(() => UserData._instance.nowScore == 1);
        Assert.False(bottom.activeSelf);
        Assert.Equal(2, pagodas.objList.Count);
        Assert.Equal(-0.5f, pagodas.highPagoda);
        Pagoda effect = Singletons.Get<Pool_Comp>("Pool_BigTeXiao").transform.Find("BigTeXiao(Clone)").GetComponent<Pagoda>();
        Assert.True(effect.change);
        Assert.Contains("com.cloud.sdk.controls.SDKControl.vibrations()", AndroidJavaObject.calls);

        Obstacle obstacle = Game.Road.obstacleList[0].GetComponent<Obstacle>();
        // By score 3 the obstacle is sinking, and within 60 frames its road entry reads null.
        Game.RunUntil(() => UserData._instance.nowScore == 3);
        Assert.True(obstacle.downBool);
        Game.RunUntil(() => Game.Road.obstacleList[0] == null, 60);
    }

    [Fact]
    public void FreeingTheCatCountsItAndMovesThePlayerOn()
    {
        Game.Load();
        Game.StartShooting();
        // The fourth hit frees the cat: the count is saved, the score is 4, the cage's gems are
        // hidden, and on the next frame the tank drives on.
        Game.RunUntil(() => UserData._instance.haveCatNum == 1);
        Assert.Equal(1, GameData.Instance.GetInt("haveCatNum"));
        Assert.Equal(4, UserData._instance.nowScore);
        Assert.False(PagodaParent._instance._itemList[0].GetComponent<Item>().diamonds.activeSelf);
        Engine.Frame();
        Assert.True(Player._instant.moveBool1);

        // A burst of gems adds 4 to 19 of them once its animation ends.
        PagodaParent._instance._itemList[0].GetComponent<Item>().PlayerDiamonds();
        Game.RunUntil(() => UserData._instance.diamonds != 90, 40);
        Assert.InRange(UserData._instance.diamonds, 94, 109);
    }

    [Fact]
    public void TheLastBulletOpensTheBoxAndItsRewardLeadsToTheResult()
    {
        Game.Load();
        UI._instance.ShowDlg(DlgId.RunIngDlg);
        Game.RunUntil(() => PagodaParent._instance.objList.Count > 0);
        Item box = Game.Road.itemList[2].GetComponent<Item>();
        // The box is set at z -5 with 8 bullets and shooting forced on, so the shots reach the box
        // after the cage.
        box.transform.position = new Vector3(0, 0, -5);
        BulletAdmin._instance.bulletNum = 8;
        BulletAdmin._instance.shooting = true;

        // An earlier bullet only bursts the cage.
        Game.RunUntil(() => Singletons.Get<Pool_Comp>("LongZi").transform.Find("LongZiBurst(Clone)") != null, 120);
        Assert.True(box.box.activeSelf);
        // The box opens only after the cage has burst. The reward then shows, resultDlg is
        // flagged, and OK leads to the result dialog.
        Game.RunUntil(() => UI._instance.showNewInfo.activeSelf, 200);
        Assert.True(RunIngDlg._instance.resultDlg);
        Assert.False(box.box.activeSelf);
        Assert.Equal(1, UserData._instance.haveCatNum);

        ShowNewInfo reward = UI._instance.showNewInfo.GetComponent<ShowNewInfo>();
        Game.RunUntil(() => reward.OkBtn.activeSelf, 40);
        Game.Click(reward.gameObject, "OkBtn");
        Game.RunUntil(() => Game.Dlg(DlgId.ResultDlg).activeSelf, 40);
    }

    [Fact]
    public void ThePlayerDrivesTurnsAndDrivesOnToTheNextTower()
    {
        Game.Load();
        Player player = Player._instant;
        // moveBool1 starts the drive: the track texture scrolls and the tank stops at (0, 0, -12)
        // to turn to 90 degrees. It then drives to (8, 0, -12), and the next tower starts.
        player.moveBool1 = true;
        Engine.Frame();
        Vector2 track = player.tankeMaterialList[0].mainTextureOffset;
        Assert.NotEqual(0, track.x);
        Game.RunUntil(() => player.rotateBool);
        Assert.Equal(new Vector3(0, 0, -12), player.transform.position);
        Game.RunUntil(() => player.moveBool2);
        Assert.Equal(new Vector3(0, 0, -12), player.transform.position);
        Assert.Equal(Quaternion.Euler(0, 90, 0), player.transform.rotation);
        Assert.NotEqual(track.x, player.tankeMaterialList[0].mainTextureOffset.x);
        Game.RunUntil(() => !player.moveBool2);
        Assert.Equal(new Vector3(8, 0, -12), player.transform.position);
        Game.RunUntil(() => PagodaParent._instance.nowPagodaNum == 1);
    }
}
