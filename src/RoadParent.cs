/*
 * Chooses and spawns the road for the current card. InitInfo, run from OnInitSecond, calls
 * CreateRoad and then sets PagodaParent's tower counter to -1. This still comes before the first
 * tower is built, because the road's InitInfo starts it through NextPagoda's 0.3 second delay.
 * CreateRoad sets the revive count and returns earlier roads. It then takes one road from a pool
 * whose template is the card's Road prefab and calls its InitInfo.
 */
using System.Collections.Generic;
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;

public class RoadParent : BaseBehavior
{
    public static RoadParent _instance;
    
    [Header("道路的预制")]
    public List<GameObject> roadPerfadList;
    [Tooltip("组件对象池")]
    [Header("生成的列表")]
    public List<GameObject> roadList;
    private Pool_Comp roadPool;

    [Header("测试路段关卡")]
    public TestOk testOk;

    [Header("障碍物的预制")]
    public List<GameObject> obstacleObj;


    protected override void OnInitFirst()
    {
        _instance = this;
    }

    protected override void OnInitSecond()
    {
        InitInfo();
    }

    protected override void OnUpdate()
    {
        
    }

    void OnEnable()
    {
        
    }

    public void InitInfo()
    {
        CreateRoad();
        //战斗次数从头开始
        if (PagodaParent._instance != null)
        {
            PagodaParent._instance.nowPagodaNum = -1;
        }
    }
    
    /**
     * 生成路线
     */
    public void CreateRoad()
    {
        
        // haveVideo is compared as a string, and any value other than "1" gives zero revives.
        if (UserData._instance.haveVideo == "1")
        {//已购买复活次数
            UserData._instance.ReviveNum = 1;
        }
        else
        {//可以免费次数
            UserData._instance.ReviveNum = 0;
        }
        
        
        var config = ConfigList.Instance.cardConfig;
        
        //将原来生成的回收
        if (roadList.Count != 0)
        {
            for (int i = 0; i < roadList.Count; i++)
            {
                roadList[i].GetComponent<Road>().restore();    
                roadList.Remove(roadList[i]);
            }
        }
        
        //判断是否是测试路段
        if (testOk.Test)
        {
            // The test branch uses a fixed pool name and the test card's Road index, skips the
            // parent, position and scale setup below, and returns early.
            roadPool = Singletons.Get<Pool_Comp>("Pool_roadTest");
            int type = config.GetInfo(testOk.cardNum).Road;

            
            //在声明的组件池中，设置需要生成的模版
            roadPool.getList<Road>().setTemplate(roadPerfadList[type]);

            Road road = roadPool.takeUnit<Road>();
            road.InitInfo();
            roadList.Add(road.gameObject);
            road.transform.localPosition = new Vector3(0, 0, 0);
            return;
        }
        
        
        //声明变量
        int randomType = Random.Range(0, roadPerfadList.Count);
        int nowCard = UserData._instance.nowCard;
        // As in PagodaParent.InitInfo, a card index past the end of the config picks a random
        // card.
        if (UserData._instance.nowCard >= config._CardInfo.Count)
        {
            nowCard = Random.Range(0, config._CardInfo.Count);
        }
        randomType = config.GetInfo(nowCard).Road;
        GameObject obj = roadPerfadList[randomType];

        
        //这个是将组建池与其对应的模版脚本关联起来
        var comName = "Pool_" + obj.name;
        // Each road prefab has its own pool, found by "Pool_" plus its name; the pool is placed
        // under this object at the origin with unit scale before the take.
        roadPool = Singletons.Get<Pool_Comp>(comName);
        //在声明的组件池中，设置需要生成的模版
        roadPool.getList<Road>().setTemplate(obj);
        
        //在声明的组件池中，设置所有生成的roadpool的父节点
        roadPool.transform.parent = this.transform;
        
        //在声明的组件池中，设置所有生成的roadpool的localPosition
        roadPool.transform.localPosition = new Vector3(0, 0, 0);
            
        //在声明的组件池中，设置所有生成的roadpool的localScale
        roadPool.transform.localScale = new Vector3(1, 1, 1);
        
        
        //利用改脚本简单的取出一个道路实例
        Road road1 = roadPool.takeUnit<Road>();

        // InitInfo runs before the road joins roadList, but PagodaParent reads roadList only after
        // NextPagoda's 0.3 second delay, and by then the road has been added.
        road1.InitInfo();
        
        roadList.Add(road1.gameObject);
        road1.transform.localPosition = new Vector3(0, 0, 0);
    }
}
