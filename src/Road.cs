/*
 * A pooled road piece that hands its layout to the other scripts. InitInfo copies its route points
 * and rotations into Player, queues its tower points in UserData and its number boards in
 * PagodaParent, and replaces its items with one per tower point. It then starts the first tower
 * through PagodaParent.NextPagoda. PagodaParent calls createObstacle when a tower finishes rising,
 * and the road keeps one obstacle at a time. TestOk holds the switch that RoadParent and
 * PagodaParent read to force a chosen card.
 */
using System.Collections.Generic;
using JalveTia.Pool;
using UnityEngine;

[System.Serializable]
public class TestOk
{
    [Header("是否用测试路段")]
    public bool Test;
    [Header("输入测试的关卡从0开始")]
    public int cardNum;
}
public class Road : Pooled_BehaviorUnit
{

    public static Road _instance;
    
    [Header("路径的点")]
    public List<Transform> routePoint;
    [Header("生成塔的点")]
    public List<GameObject> pagodaPoint;
    [Header("道具的预制")]
    public GameObject itemObj;
    [Header("生成道具的挂载的节点")]
    public Transform itemParent;
    [Header("道具列表")]
    public List<GameObject> itemList;
    [Header("障碍物挂载的父节点")]
    public Transform obstaclePoint;
    [Header("生成的障碍物的列表")]
    public List<GameObject> obstacleList;
    [Header("显示在板子上的数字")]
    public List<GameObject> pagodaNumList;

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

    void OnEnable()
    {
        
    }

    public void InitInfo()
    {
        // The player's route lists are replaced, while tower points and number boards are added to
        // the lists already there.
        Player._instant._routePoint = new List<Vector3>();
        Player._instant._rotationPoint = new List<Quaternion>();
        //路线
        for (int i = 0; i < routePoint.Count; i++)
        {
            Player._instant._routePoint.Add(routePoint[i].position);
            Player._instant._rotationPoint.Add(routePoint[i].rotation);
        }
        
        //塔
        for (int i = 0; i < pagodaPoint.Count; i++)
        {
            UserData._instance._pagodaPoint.Add(pagodaPoint[i].transform.position);
        }
        
        //序列化塔的播放
        for (int i = 0; i < pagodaNumList.Count; i++)
        {
            PagodaParent._instance._pagodaNumList.Add(pagodaNumList[i]);
        }
        
        //跑台的道具
        for (int i = 0; i < itemList.Count; i++)
        {
            Destroy(itemList[i]);
        }
        itemList = new List<GameObject>();
        for (int i = 0; i < pagodaPoint.Count; i++)
        {
            GameObject item = Instantiate(itemObj);
            item.SetActive(false);
            item.transform.position = pagodaPoint[i].transform.position;
            itemList.Add(item);
            // The item at the last tower point gets type 1 and all others type 0, so three points
            // give types 0, 0, 1.
            if (i == pagodaPoint.Count - 1)
            {//最后一个为盖头锁
                item.GetComponent<Item>().itemType = 1;    
            }
            else
            {//正常的金币
                item.GetComponent<Item>().itemType = 0;
            }
            item.transform.parent = itemParent;
            item.SetActive(true);
        }

        PagodaParent._instance.NextPagoda();
    }

    //生成障碍物
    public void createObstacle(Vector3 v3,int id)
    {
        // Earlier obstacles are destroyed first, so this road keeps at most one; id indexes
        // RoadParent's obstacleObj and must be in range.
        for (int i = 0; i < obstacleList.Count; i++)
        {
            Destroy(obstacleList[i]);
        }
        obstacleList = new List<GameObject>();
        var obj = Instantiate(RoadParent._instance.obstacleObj[id]);
        obstacleList.Add(obj);
        obstaclePoint.position = v3;
        obj.transform.parent = obstaclePoint;
        // The obstacle sits 0.6 below the given position, at unit scale, under obstaclePoint.
        obj.transform.localPosition = new Vector3(0, -0.6f, 0);
        obj.transform.localScale = new Vector3(1,1,1);
    }
    
}
