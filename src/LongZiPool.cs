/*
 * Spawns the cage-burst effect from a named pool. Also holds the cage materials and their original
 * colors, which Item and LongZiPoolItem read by index.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 生成炸开的笼子的对象池
/// </summary>
public class LongZiPool : BaseBehavior
{

    public static LongZiPool _instance;
    //预制体
    [Header("预制")]
    public GameObject longZiPoolItem;
    //组件对象池
    [Tooltip("组件对象池")]
    Pool_Comp longZiPoolPool;
    //原来颜色
    [Header("笼子原来的颜色")]
    public List<Color> customaryColor;
    //笼子的材质
    [Header("笼子的材质")]
    public List<Material> materialLongZi;
    void OnEnable()
    {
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

    }
    public void Create(GameObject obj2)
    {
        const string poolComp="LongZi";
        // The pool is fetched and moved on each call so the effect appears at the pagoda point's
        // position and rotation, with its height set to zero.
        longZiPoolPool = Singletons.Get<Pool_Comp>(poolComp);
        longZiPoolPool.getList<LongZiPoolItem>().setTemplate(longZiPoolItem);
        longZiPoolPool.transform.parent = transform;
        longZiPoolPool.transform.localRotation = PagodaParent._instance.point.localRotation;
        longZiPoolPool.transform.localPosition = new Vector3(PagodaParent._instance.point.localPosition.x, 0, PagodaParent._instance.point.localPosition.z);
        longZiPoolPool.transform.localScale = new Vector3(1, 1, 1);

        LongZiPoolItem go = longZiPoolPool.takeUnit<LongZiPoolItem>();
        go.gameObject .SetActive(true);
        // Info copies the hit object's rotation and starts the grow-and-fade animation.
        go.Info(obj2);
    }
}
