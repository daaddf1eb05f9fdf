/*
 * Assembles the game's objects in code. Small helpers make a named child at a local position and
 * yaw, add a component, a layered sphere collider, a button listener, numbered placeholder sprites
 * or a named material. Load chains these helpers to build each object and set its serialized
 * fields by hand. Templates are reached through fields such as bulletPrefab, itemObj and
 * roadPerfadList. The single SetActive(true) at the end is what starts the game.
 */
using System;
using System.Collections.Generic;
using JalveTia.Pool;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as Unity would load it: its objects, components and field values, built under
/// one inactive root and then woken in hierarchy order, UserData first. Prefabs wait under an
/// inactive root of their own. A new component's public lists start empty, as Unity's serializer
/// makes them, so only their items are added here. The art is missing, so every sprite, clip and
/// material is a blank placeholder. example/ and the tests load this one scene.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Makes a named child at a local position, turned turn degrees about the vertical axis; the
    /// route points pass their third value as this yaw.
    /// </summary>
    static GameObject New(string name, Transform parent, float x = 0, float y = 0, float z = 0, float turn = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localRotation = Quaternion.Euler(0, turn, 0);
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        return New(name, parent).AddComponent<T>();
    }

    // A sphere collider on a layer, as the bullet's hits tell things apart.
    static GameObject Solid(string name, Transform parent, int layer, float radius, float y = 0, float z = 0)
    {
        GameObject go = New(name, parent, 0, y, z);
        go.layer = layer;
        // The sphere sits at the object's own origin, so the y and z arguments are what place the
        // hit area, e.g. the cage spheres 0.25 up.
        go.AddComponent<Collider>().radius = radius;
        return go;
    }

    static Button Btn(string name, Transform parent, Action<Button> onClick)
    {
        Button btn = Add<Button>(name, parent);
        // The handler receives the clicked button itself, captured from btn.
        btn.onClick.AddListener(() => onClick(btn));
        return btn;
    }

    static List<Sprite> Sprites(string name, int count)
    {
        // Names run from name0 up, e.g. Sprites("Tanke", 4) gives Tanke0 to Tanke3; each call
        // builds a fresh list, so no two fields share one.
        List<Sprite> sprites = new List<Sprite>();
        for (int i = 0; i < count; i++)
        {
            sprites.Add(new Sprite { name = name + i });
        }
        return sprites;
    }

    static Material Mat(string name)
    {
        // Each call makes a new material even for a repeated name, so the cage parts' LongZi0 and
        // LongZiPool's LongZi0 are two separate objects.
        return new Material { name = name };
    }

    static Pagoda Block(string name, Transform prefabs, float radius)
    {
        // A positive radius gives a block on Layer.Pagoda that a bullet can hit; radius 0, used
        // for BigTeXiao, gives an object with no collider at all.
        GameObject go = radius > 0 ? Solid(name, prefabs, Layer.Pagoda, radius) : New(name, prefabs);
        go.AddComponent<MeshRenderer>().sharedMaterial = Mat(name);
        return go.AddComponent<Pagoda>();
    }

    /// <summary>
    /// Builds the scene, wakes it, and returns its root.
    /// </summary>
    public static GameObject Load()
    {
        Transform prefabs = new GameObject("Prefabs").transform;
        // Deactivated before any template is added, so none of the templates below wake where they
        // are built.
        prefabs.gameObject.SetActive(false);
        GameObject scene = new GameObject("Scene");
        scene.SetActive(false);
        Transform root = scene.transform;

        Add<UserData>("UserData", root);

        AudioManager audio = New("AudioManager", root).AddComponent<AudioManager>();
        for (int i = 0; i < 4; i++)
        {
            audio.gameObject.AddComponent<AudioSource>();
        }
        audio.audioArray = Array.ConvertAll(new[] { "BG", "Obstacle", "Sui", "Box3", "MaxScore" }, clip => new AudioClip { name = clip });

        Add<ShowAdTool>("ShowAdTool", root);

        // UI: the five dialogs in DlgId order, then the panels it opens.
        UI ui = Add<UI>("UI", root);
        MainDlg main = Add<MainDlg>("MainDlg", ui.transform);
        main.logoAnim = Add<Animation>("Logo", main.transform);
        // Program reaches this through FindObjectOfType and presses it to start the run; it is the
        // scene's only OnButtonPressed.
        Add<OnButtonPressed>("StartBtn", main.transform);
        // ResultDlg and InSituReviveDlg carry no component; Program ends its run when either turns
        // active.
        GameObject result = New("ResultDlg", ui.transform);
        RunIngDlg running = Add<RunIngDlg>("RunIngDlg", ui.transform);
        running.scoreText = Add<Text>("Score", running.transform);
        running.catText = Add<Text>("Cats", running.transform);
        // One marker for each of the three tower points on Road0; ShowOK(2), for instance, shows
        // OK0 and OK1 and hides OK2.
        for (int i = 0; i < 3; i++)
        {
            running.okList.Add(New("OK" + i, running.transform));
        }
        GameObject revive = New("InSituReviveDlg", ui.transform);
        ShopDlg shop = Add<ShopDlg>("ShopDlg", ui.transform);
        shop.showPlayer = New("ShowPlayer", shop.transform);
        shop.TanKeImg = Sprites("Tanke", 4);
        // Four items, one for each sprite in TanKeImg; ShopDlg fills item i with tank i each time
        // the shop is enabled.
        for (int i = 0; i < 4; i++)
        {
            PlayerItem item = Add<PlayerItem>("PlayerItem" + i, shop.transform);
            item.okBtn = New("OkBtn", item.transform);
            item.tankeName = Add<Text>("Name", item.transform);
            item.tankeImg = Add<Image>("Img", item.transform);
            item.choiceBtn = New("ChoiceBtn", item.transform);
            item.butBtn = New("BuyBtn", item.transform);
            item.num = Add<Text>("Num", item.transform);
            item.diamondsImg = New("DiamondsImg", item.transform);
            item.choiceBtn.SetActive(false);
            shop.playerItems.Add(item);
        }
        // Program indexes this list as DlgList[(int)DlgId], so swapping two entries makes an id
        // refer to another dialog.
        ui.DlgList = new List<GameObject> { main.gameObject, result, running.gameObject, revive, shop.gameObject };
        ui.ShootingDlg = New("ShootingDlg", ui.transform);

        ShowNewInfo newInfo = Add<ShowNewInfo>("ShowNewInfo", ui.transform);
        newInfo.ShowNewAnim = Add<Animation>("Box", newInfo.transform);
        newInfo.ShowDiamondsAmin = Add<Animation>("ShowDiamonds", newInfo.transform);
        newInfo.ShowDiamonds = newInfo.ShowDiamondsAmin.gameObject;
        newInfo.DiamondsText = Add<Text>("DiamondsText", newInfo.ShowDiamonds.transform);
        newInfo.AddDiamondAnim = Add<Animation>("AddDiamond", newInfo.transform);
        newInfo.AddDiamond = newInfo.AddDiamondAnim.gameObject;
        newInfo.OkBtn = Btn("OkBtn", newInfo.transform, newInfo.onBtnLisenter).gameObject;
        // Left inactive after wiring, so it stays hidden when the root wakes; RunIngDlg turns it
        // on when its resultDlg flag is set.
        newInfo.gameObject.SetActive(false);
        ui.showNewInfo = newInfo.gameObject;

        NotEnoughTiShi tip = Add<NotEnoughTiShi>("NotEnoughTiShi", ui.transform);
        Btn("ExitBtn", tip.transform, tip.onBtnLisenter);
        tip.gameObject.SetActive(false);
        ui.notEnoughTiShi = tip.gameObject;

        ShowAddPlayer addPlayer = Add<ShowAddPlayer>("ShowAddPlayer", ui.transform);
        addPlayer.ShowNewAnim = Add<Animation>("Box", addPlayer.transform);
        addPlayer.ShowDiamondsAmin = Add<Animation>("ShowDiamonds", addPlayer.transform);
        addPlayer.ShowDiamonds = addPlayer.ShowDiamondsAmin.gameObject;
        addPlayer.DiamondsText = Add<Text>("DiamondsText", addPlayer.ShowDiamonds.transform);
        addPlayer.ShowTankeAmin = Add<Animation>("ShowTanke", addPlayer.transform);
        addPlayer.ShowTanke = addPlayer.ShowTankeAmin.gameObject;
        addPlayer.TankeImg = Add<Image>("TankeImg", addPlayer.ShowTanke.transform);
        // Lower-case showTanke is the list of four sprites, a separate field from the ShowTanke
        // object above.
        addPlayer.showTanke = Sprites("ShowTanke", 4);
        addPlayer.AddDiamondAnim = Add<Animation>("AddDiamond", addPlayer.transform);
        addPlayer.AddDiamond = addPlayer.AddDiamondAnim.gameObject;
        addPlayer.OkBtn = Btn("OkBtn", addPlayer.transform, addPlayer.onBtnLisenter).gameObject;
        addPlayer.gameObject.SetActive(false);
        ui.ShowAddPlayer = addPlayer.gameObject;

        RankingsDlg rankings = Add<RankingsDlg>("RankingsDlg", ui.transform);
        RankingsScrollView scroll = Add<RankingsScrollView>("ScrollView", rankings.transform);
        scroll.rankingsDlg = rankings;
        scroll.bar = Add<Scrollbar>("Bar", scroll.transform);
        scroll.scrollRect = scroll.gameObject.AddComponent<ScrollRect>();
        // Five rows cap the list; WorldRankings hides any row the answer has no line for, e.g.
        // three players leave RankItem3 and RankItem4 inactive.
        for (int i = 0; i < 5; i++)
        {
            RankItem row = Add<RankItem>("RankItem" + i, scroll.transform);
            row.AvatarImage = Sprites("Avatar", 6);
            row.RankIndex = Add<Text>("RankIndex", row.transform);
            row.AvatarID = Add<Image>("Avatar", row.transform);
            row.NickName = Add<Text>("NickName", row.transform);
            row.Score = Add<Text>("Score", row.transform);
            row.textColor = new List<Color> { new Color(1, 0.84f, 0), new Color(0.75f, 0.75f, 0.75f), new Color(0.8f, 0.5f, 0.2f), Color.white };
            row.Bg = New("Bg", row.transform);
            row.Bg.SetActive(false);
            rankings.rankItems.Add(row);
        }
        rankings.gameObject.SetActive(false);
        ui.RankingsDlg = rankings.gameObject;

        ui.exitGameDlg = New("ExitGameDlg", ui.transform);
        ShowFPS fps = Add<ShowFPS>("FPS", ui.transform);
        fps.FPS = fps.gameObject.AddComponent<Text>();
        ui.FPS = fps.gameObject;
        Diamonds gems = Add<Diamonds>("Diamonds", ui.transform);
        gems.DiamondsNum = gems.gameObject.AddComponent<Text>();
        gems.gameObject.AddComponent<TextSpacing>();

        // The player: its cube, one model a tank, its track materials, the gun and the shot sounds.
        Player player = Add<Player>("Player", root);
        player.playerCubeAnim = Add<Animation>("Cube", player.transform);
        player.playerCube = player.playerCubeAnim.gameObject;
        // Both lists are filled in one loop, so entry i of tankeMaterialList and of showTanKe are
        // made together, four each like the shop's items.
        for (int i = 0; i < 4; i++)
        {
            player.tankeMaterialList.Add(Mat("Track" + i));
            player.showTanKe.Add(New("Tanke" + i, player.transform));
        }
        Bullet bullet = Solid("Bullet", prefabs, 0, 0.1f).AddComponent<Bullet>();
        bullet.shootingAud = bullet.gameObject.AddComponent<AudioSource>();
        // Raised 0.25, the same local height given to the cage spheres and the obstacle arms.
        BulletAdmin gun = New("BulletAdmin", player.transform, 0, 0.25f).AddComponent<BulletAdmin>();
        gun.bulletPrefab = bullet.gameObject;
        ShootingItem shot = Add<ShootingItem>("Shot", prefabs);
        shot.audioSource = shot.gameObject.AddComponent<AudioSource>();
        Add<ShootingPool>("ShootingPool", player.transform).shootingItem = shot.gameObject;

        // The road: the route the player drives, three tower points with their boards, the cages.
        Road road = Add<Road>("Road0", prefabs);
        // Each row is x, z and a yaw in degrees for one route point, e.g. row 2 puts Route2 at (8,
        // 0, -12) turned 90.
        float[,] route = { { 0, -9.78f, 0 }, { 0, -12, 0 }, { 8, -12, 90 }, { 4, -12, 90 }, { 4, -20, 180 } };
        // Each tower sits 9.78 ahead of a route point along its yaw: Route0 at z -9.78 facing 0
        // gives (0, 0), Route2 at x 8 facing 90 gives x 17.78, Route4 at z -20 facing 180 gives z
        // -29.78.
        float[,] towers = { { 0, 0 }, { 17.78f, -12 }, { 4, -29.78f } };
        for (int i = 0; i < route.GetLength(0); i++)
        {
            road.routePoint.Add(New("Route" + i, road.transform, route[i, 0], 0, route[i, 1], route[i, 2]).transform);
        }
        for (int i = 0; i < towers.GetLength(0); i++)
        {
            road.pagodaPoint.Add(New("PagodaPoint" + i, road.transform, towers[i, 0], 0, towers[i, 1]));
            road.pagodaNumList.Add(New("Board" + i, road.transform, towers[i, 0], 0, towers[i, 1]));
        }
        road.itemParent = New("Items", road.transform).transform;
        road.obstaclePoint = New("ObstaclePoint", road.transform).transform;

        Item cage = Add<Item>("Item", prefabs);
        cage.diamonds = Solid("Diamonds", cage.transform, Layer.Diamonds, 0.4f, 0.25f);
        // Diamonds and Box share one sphere spot and differ only by layer, which is what a
        // bullet's hit is told apart by.
        cage.box = Solid("Box", cage.transform, Layer.Box, 0.4f, 0.25f);
        cage.longziAnin = Add<Animation>("LongZi", cage.transform);
        cage.diamondsZhaKaiAnim = Add<Animation>("DiamondsZhaKai", cage.transform);
        cage.maoAmin = Add<Animation>("Mao", cage.transform);
        road.itemObj = cage.gameObject;

        // Obstacles: a turning ring whose arms cross the line of fire.
        List<GameObject> obstacles = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            Obstacle obstacle = Add<Obstacle>("Obstacle" + i, prefabs);
            obstacle.moveHuan = New("Huan", obstacle.transform).transform;
            // The arm hangs off Huan, so turning Huan swings it; obstacle 0 gets radius 0.3 at z
            // 1.5, obstacle 1 radius 0.4 at z 2.
            Solid("Arm", obstacle.moveHuan, Layer.Obstacle, 0.3f + 0.1f * i, 0.25f, 1.5f + 0.5f * i);
            obstacles.Add(obstacle.gameObject);
        }

        RoadParent roads = Add<RoadParent>("RoadParent", root);
        roads.roadPerfadList = new List<GameObject> { road.gameObject };
        roads.obstacleObj = obstacles;

        PagodaParent pagodas = Add<PagodaParent>("PagodaParent", root);
        pagodas.point = New("Point", pagodas.transform).transform;
        for (int type = 0; type < 2; type++)
        {
            // id equals the list index, 0 and 1, each type holding two blocks named
            // Block{type}{i}, e.g. Block10.
            PagodaType blocks = new PagodaType { id = type, Obj = new List<GameObject>() };
            for (int i = 0; i < 2; i++)
            {
                blocks.Obj.Add(Block("Block" + type + i, prefabs, 0.25f).gameObject);
            }
            pagodas.PagodaObj.Add(blocks);
        }

        LongZiPool cages = Add<LongZiPool>("LongZiPool", root);
        LongZiPoolItem burst = Add<LongZiPoolItem>("LongZiBurst", prefabs);
        for (int i = 0; i < 2; i++)
        {
            MeshRenderer part = Add<MeshRenderer>("Part" + i, burst.transform);
            part.sharedMaterial = Mat("LongZi" + i);
            burst.obj.Add(part.gameObject);
        }
        cages.longZiPoolItem = burst.gameObject;
        cages.customaryColor = new List<Color> { new Color(0.6f, 0.6f, 0.6f), new Color(0.9f, 0.8f, 0.2f) };
        cages.materialLongZi = new List<Material> { Mat("LongZi0"), Mat("LongZi1") };

        // BigTeXiaoPool clones this template and takes its Pagoda component, which is why the
        // effect is made with Block, here with radius 0 and so without a collider.
        Add<BigTeXiaoPool>("BigTeXiaoPool", root).bigTeXiaoItem = Block("BigTeXiao", prefabs, 0).gameObject;

        // The scene's small pieces: the fish, the phone shake, the hit flash.
        Add<Yu>("Yu", root);
        Add<mobileShake>("MobileShake", root);
        Add<test>("TeXiao", root).gameObject.AddComponent<MeshRenderer>();

        // Activated only after every field above is set; the prefabs root and the panels switched
        // off above stay inactive.
        scene.SetActive(true);
        return scene;
    }
}
