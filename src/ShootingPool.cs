/*
 * Spawns one shot sound item from the "Pool_Shooting" pool on each Create call and raises the
 * shared pitch that items read when they are enabled. Create returns at once when
 * UserData.soundBool is true. OnUpdate sets the pitch back to 1 whenever BulletAdmin exists and is
 * not shooting.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;

public class ShootingPool : BaseBehavior
{
    public static ShootingPool _instance;
    
    [Header("子弹的预制")]
    public GameObject shootingItem;
    [Tooltip("组件对象池")]
    private Pool_Comp shootingPool;

    [Header("AudioSource的Pitch值")]
    public float pitchValue = 1;
    
    void OnEnable()
    {
        pitchValue = 1;
    }
    
    protected override void OnInitFirst()
    {
        _instance = this;
    }

    protected override void OnInitSecond()
    {
        
    }

    protected override void OnUpdate()
    {
        if (BulletAdmin._instance != null && !BulletAdmin._instance.shooting)
        {
            pitchValue = 1;
        }
    }
    
    public void Create()
    {
        if (UserData._instance.soundBool)
        {
            return;
        }
        var comName = "Pool_Shooting";
        shootingPool = Singletons.Get<Pool_Comp>(comName);
        shootingPool.getList<ShootingItem>().setTemplate(shootingItem);
        shootingPool.transform.parent = this.transform;
        shootingPool.transform.localPosition = new Vector3(0, 0, 0);
        shootingPool.transform.localScale = new Vector3(1, 1, 1);
        //利用改脚本简单的取出一个ShootingItem实例
        ShootingItem item = shootingPool.takeUnit<ShootingItem>();
        item.gameObject.SetActive(true);
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.transform.localScale = new Vector3(1, 1, 1);

        // The pitch rises after the item is taken, so each new item plays at the earlier pitch.
        // From 1.0 it climbs 0.06 per shot to 1.84 after 14 shots, then by 0.02 for about 38 more
        // until it is no longer below 2.6.
        if (pitchValue < 2.6)
        {
            if (pitchValue <= 1.8)
            {
                pitchValue += 0.06f;    
            }
            else
            {
                pitchValue += 0.02f;
            }
            
        }
    }
}
