/*
 * Owns the bullet pool and decides when to fire. OnInitFirst stores the instance and sets up the
 * pool, and OnUpdate counts frames and fires while the shooting conditions hold. Each shot spends
 * one unit of bulletNum, which Bullet refunds on obstacle hits.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;

/// <summary>
/// 子弹的对象池
/// </summary>
public class BulletAdmin : BaseBehavior
{
    public static BulletAdmin _instance;
    const string poolComp= "Pool_Bullet";
    //子弹的预制
    [Header("子弹的预制")]
    public GameObject bulletPrefab;
    /// <summary>
    /// 组件对象池
    /// </summary>
    [Tooltip("组件对象池")]
    Pool_Comp bulletPool;
    [Header("是否发射子弹")]
    public bool shooting;
    [Header("发射的子弹数量")]
    public int bulletNum;
    int time1;
    protected override void OnInitFirst()
    {
        _instance = this;
        InitPool();
    }

    protected override void OnInitSecond()
    {
        
    }

    /// <summary>
    /// Fires one bullet every 6 frames while shooting is allowed and the main and shop dialogs are
    /// hidden.
    /// </summary>
    protected override void OnUpdate()
    {
        if (shooting && Player._instant.moveBool1 == false && Player._instant.moveBool2==false && UserData._instance.die == false && UI._instance.DlgList[(int)DlgId.MainDlg].activeInHierarchy == false && UI._instance.DlgList[(int)DlgId.ShopDlg].activeInHierarchy == false)
        {
            // time1 counts only frames where firing is allowed and is reset on each shot.
            time1++;
            if (time1 % 6 == 0)
            {
                time1 = 0;
                BulletCreate();
            }
        }
        // Once the count reaches zero, shooting stops even if an obstacle has just turned it on.
        if (bulletNum <= 0)
        {
            shooting = false;
        }
    }
    private void OnEnable()
    {
        InitInfo();
    }
    public void InitInfo()
    {
    }
    void InitPool()
    {
        bulletPool = Singletons.Get<Pool_Comp>(poolComp);
        bulletPool.getList<Bullet>().setTemplate(bulletPrefab);
        bulletPool.transform.parent = transform;
        bulletPool.transform.localPosition = new Vector3(0, 0, 0);
        bulletPool.transform.localScale = new Vector3(1, 1, 1);
    }
    public void BulletCreate()
    {
        ShootingPool._instance.Create();
        bulletNum -= 1;
        // The pool is fetched by name and re-parented under this object on every shot, before a
        // bullet is taken.
        InitPool();
        //调用对象池，生成子弹
        Bullet go = bulletPool.takeUnit<Bullet>();
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
    }
}
