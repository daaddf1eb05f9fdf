using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;

/// <summary>
/// 打中塔的大特效的对象池
/// </summary>
public class BigTeXiaoPool : BaseBehavior
{
    public static BigTeXiaoPool _instance;
    //预制体
    [Header("预制")]
    public GameObject bigTeXiaoItem;
    [Tooltip("组件对象池")]
    Pool_Comp bigTeXiaoPool;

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

    /// <summary>
    /// Takes one effect at the hit block's world position and rotation and starts its
    /// fade-and-grow.
    /// </summary>
    public void Create(GameObject obj)
    {
        bigTeXiaoPool = Singletons.Get<Pool_Comp>("Pool_" + bigTeXiaoItem.name);
        bigTeXiaoPool.getList<Pagoda>().setTemplate(bigTeXiaoItem);
        bigTeXiaoPool.transform.parent = transform;

        Pagoda go = bigTeXiaoPool.takeUnit<Pagoda>();
        go.transform.position = obj.transform.position;
        go.transform.rotation = obj.transform.rotation;
        go.change = true;
    }
}
