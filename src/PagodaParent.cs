/*
 * Builds and animates the tower the player shoots at. InitInfo uses the next tower point queued in
 * UserData and returns the previous blocks. It reads the card config for the block count, rotation
 * step, block set and obstacle id, stacks the blocks 0.5 apart under point, and sinks point below
 * y 0. PagodaUp then attaches the road's first item and lets OnUpdate raise the stack. When the
 * rise ends, OnUpdate asks the first road for an obstacle, then eases point toward highPagodaV3,
 * which restoreObj lowers as blocks are removed. NextPagoda starts the next tower after a short
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;
using Random = UnityEngine.Random;

/*
 * 塔的类型
 */
[System.Serializable]
public class PagodaType
{
    public int id;
    /// <summary>
    /// PagodaCreate picks one entry of PagodaObj by the config's PagodaType and cycles through
    /// these prefabs, one per block.
    /// </summary>
    public List<GameObject> Obj;
}

/*
 * 塔的Parent
 */
public class PagodaParent : BaseBehavior
{
    /// <summary>
    /// This is set in OnInitFirst; Player, Road and RoadParent reach this component through it.
    /// </summary>
    public static PagodaParent _instance;
    
    [Header("塔的预制")]
    public List<PagodaType> PagodaObj;
    [Tooltip("组件对象池")]
    private Pool_Comp PagodaPool;
    [Header("对象池挂在的父节点")]
    public Transform point;
    [Header("上升的速度")]
    public float upSpeed = 20;
    /// <summary>
    /// This holds the height of the block being placed; after InitInfo's loop it is the top block's
    /// height, which sets endV3 and how far point is sunk.
    /// </summary>
    private float _y;
    /// <summary>
    /// These are the standing blocks, from the bottom up, because PagodaCreate adds them with
    /// rising _y; restoreObj removes them from index 0.
    /// </summary>
    public List<GameObject> objList;
    [Header("是否可以上升")]
    public bool pagodaUpBool;
    [Header("上升完")]
    public bool pagodaUpOver;
    [Header("最终的高度")]
    public Vector3 endV3;
    [Header("距离最终高度的距离")]
    private float distance;
    [Header("point起始位置")]
    private Vector3 pointSatrV3;
    [Header("当前的高度")]
    public float highPagoda;
    private Vector3 highPagodaV3;
    [Header("随机的塔数")]
    public int randomNum;
    [Header("道具列表")]
    public List<GameObject> _itemList;
    private int _pagodaNum;

    private int _obstacleId;//障碍物
    
    //角度
    private int _rotationAngle;
    //返回塔的播放类型变量
    private int _num = -1;
    [Header("当前是第几个塔的节点")]
    public int nowPagodaNum = -1;
    [Header("显示在板子上的数字")]
    public List<GameObject> _pagodaNumList;
    
    
    protected override void OnInitFirst()
    {
        _instance = this;
    }

    protected override void OnInitSecond()
    {
        
    }

    protected override void OnUpdate()
    {
        // Blocks below world y 0 are hidden, so each block appears only as the rising point
        // carries it up to y 0.
        if (objList.Count != 0)
        {
            for (int i = 0; i < objList.Count; i++)
            {
                if (objList[i].transform.position.y >= 0)
                {
                    objList[i].SetActive(true);
                }
                else
                {
                    objList[i].SetActive(false);
                }
            }
        }
        
        // The speed starts at 20 from InitInfo and drops by 0.1 per update to a floor of 5, so the
        // climb slows down over about 150 updates.
        if (pagodaUpBool)
        {
            //停靠台上升过程
            if (upSpeed >= 5)
            {
                upSpeed -= 0.1f;
            }
            else
            {
                upSpeed = 5;    
            }
            
            point.transform.Rotate(Vector3.up * 5);
            // The target pointSatrV3 is the tower point saved in InitInfo before point was sunk,
            // so the rise ends with the stack back at that point.
            point.transform.localPosition = Vector3.MoveTowards(point.transform.localPosition, pointSatrV3,
                upSpeed * Time.deltaTime);
            distance = (point.transform.localPosition - pointSatrV3).magnitude;

            _pagodaNum++;
            // MoveTowards lands exactly on its target, so a distance of zero marks arrival; the
            // obstacle is placed at point's world position with the id read for this tower.
            if (distance <= 0)
            {
                pagodaUpBool = false;
                pagodaUpOver = true;
                //塔上升完成后,道路生成对应的障碍物
                if (RoadParent._instance.roadList.Count != 0)
                {
                    RoadParent._instance.roadList[0].GetComponent<Road>().createObstacle(point.transform.position,_obstacleId);
                }
            }
        }
        
        if (pagodaUpOver)
        {
            point.transform.Rotate(Vector3.up * 0.2f);
            // highPagodaV3 starts at the tower point; restoreObj sets its y to 0 minus 0.5 for
            // each removed block, so the stack sinks as blocks are taken off.
            point.transform.localPosition = Vector3.MoveTowards(point.transform.localPosition, highPagodaV3, 7 * Time.deltaTime);
        }
    }
    
    void OnEnable()
    {
        point.gameObject.SetActive(false);
    }

    //进入下一个塔
    public void NextPagoda()
    {
        // The rotation total restarts from 0 for the new tower; InitInfo then runs 0.3 seconds
        // later through the coroutine.
        _rotationAngle = 0;
        pagodaUpOver = false;
        StartCoroutine(NextPagodaGo());
    }

    IEnumerator NextPagodaGo()
    {
        yield return new WaitForSeconds(0.3f);
        InitInfo();
    }

    public void InitInfo()
    {
        // Nothing happens once the queued tower points are used up; each run that gets past this
        // check removes the point it used.
        if (UserData._instance._pagodaPoint.Count > 0)
        {
            UserData._instance.obstacleUpOver = false;
            // The counter starts at -1, so the first call makes it 0; RoadParent sets it back to
            // -1 for a new road.
            nowPagodaNum += 1;
            if (RunIngDlg._instance != null)
            {
                RunIngDlg._instance.ShowOK(nowPagodaNum);
            }

            highPagoda = 0;
            pagodaUpBool = false;
            pagodaUpOver = false;
            point.localPosition = UserData._instance._pagodaPoint[0];
            upSpeed = 20;
            pointSatrV3 = point.localPosition;
            highPagodaV3 = point.localPosition;
            //还原对象池
            if (objList.Count != 0)
            {
                for (int i = 0; i < objList.Count; i++)
                {
                    objList[i].GetComponent<Pagoda>().restore();
                }
            }
            
            for (int i = 0; i < _itemList.Count; i++)
            {
                Destroy(_itemList[i]);
            }
            _itemList = new List<GameObject>();

            objList = new List<GameObject>();
            randomNum = Random.Range(20, 40);

            var config = ConfigList.Instance.cardConfig;
            //初始化塔的播放列表
            int nowCard = UserData._instance.nowCard;
            // A card index past the end of the config picks a random card instead.
            if (UserData._instance.nowCard >= config._CardInfo.Count)
            {
                nowCard = Random.Range(0, config._CardInfo.Count);
            }
            
            if (RoadParent._instance.testOk.Test)
            {
                nowCard = RoadParent._instance.testOk.cardNum;
                Debug.LogError("测试...");
            }

            
            // When the counter passes the card's PagodaNum list it wraps to 0, so the card's tower
            // sizes repeat in order.
            if (nowPagodaNum >= config.GetInfo(nowCard).PagodaNum.Count)
            {//重头播放
                nowPagodaNum = 0;
            }

            randomNum = config.GetInfo(nowCard).PagodaNum[nowPagodaNum];
            int rotationAngle = config.GetInfo(nowCard).RotationAngle;
            int pagodaType = config.GetInfo(nowCard).PagodaType;
            _obstacleId = config.GetInfo(nowCard).ObstacleId[nowPagodaNum];
            int _lastRandomNum = 0;
            // Only the card's last tower adds the card's Num to the bullet count.
            if (nowPagodaNum + 1 == config.GetInfo(nowCard).PagodaNum.Count)
            {//到了最后一个塔的处理
                _lastRandomNum = config.GetInfo(nowCard).Num;
            }

            //赋值子弹数量
            BulletAdmin._instance.bulletNum = randomNum + _lastRandomNum;

            // The loop starts at 1, so randomNum 4 gives three blocks at y 0.25, 0.75 and 1.25,
            // which leaves _y at 1.25.
            for (int i = 1; i < randomNum; i++)
            {
                _y = 0.25f + (i - 1) * 0.5f;
                PagodaCreate(rotationAngle,pagodaType);     
            }
            
            endV3 = new Vector3(point.localPosition.x, _y, point.localPosition.z);
            // For that stack point sinks to y -1.75, so every block starts below y 0 and stays
            // hidden until the rise.
            point.localPosition = new Vector3(point.localPosition.x, -(_y + 0.5f), point.localPosition.z);
            StartCoroutine(PagodaUp());

            if (UserData._instance._pagodaPoint.Count > 0)
            {
                UserData._instance._pagodaPoint.RemoveAt(0);
            }
        }
    }

    //塔延迟上升
    IEnumerator PagodaUp()
    {
        yield return new WaitForSeconds(0.2f);
        // Road.InitInfo makes one item per tower point, in the same order, so this tower takes the
        // item made at its own point; it is lowered by 0.25 and kept in _itemList so the next
        // InitInfo destroys it.
        this.point.gameObject.SetActive(true);
        //播完塔后播放跑台的道具
        if (RoadParent._instance.roadList[0].GetComponent<Road>().itemList.Count > 0)
        {
            RoadParent._instance.roadList[0].GetComponent<Road>().itemList[0].transform.parent = point.transform;
            RoadParent._instance.roadList[0].GetComponent<Road>().itemList[0].transform.localRotation = Quaternion.Euler(0, 0, 0);
            RoadParent._instance.roadList[0].GetComponent<Road>().itemList[0].transform.position = new Vector3(RoadParent._instance.roadList[0].GetComponent<Road>().itemList[0].transform.position.x,RoadParent._instance.roadList[0].GetComponent<Road>().itemList[0].transform.position.y - 0.25f,RoadParent._instance.roadList[0].GetComponent<Road>().itemList[0].transform.position.z);
            _itemList.Add(RoadParent._instance.roadList[0].GetComponent<Road>().itemList[0]);
            RoadParent._instance.roadList[0].GetComponent<Road>().itemList.RemoveAt(0);
        }
        // The flag is set last, so OnUpdate starts the rise only after the 0.2 second delay and
        // the item hand-off.
        pagodaUpBool = true;
    }
    
    //塔的生成
    public void PagodaCreate(int rotationAngle,int index)
    {
        // The angle adds up, so with a step of 10 the first three blocks face 10, 20 and 30
        // degrees about y.
        _rotationAngle += rotationAngle;
        // _num walks the prefab list and wraps: with three prefabs it gives 0, 1, 2, 0 and so on,
        // and since nothing resets it between towers, a new tower carries on from where the last
        // one stopped.
        _num++;
        if (_num >= PagodaObj[index].Obj.Count)
        {
            _num = -1;
        }

        if (_num == -1)
        {
            _num = 0;
        }

        var comName = "Pool_" + PagodaObj[index].Obj[_num].name;
        // Each prefab has its own pool, found by "Pool_" plus the prefab name; its template is set
        // again before every take.
        PagodaPool = Singletons.Get<Pool_Comp>(comName);
        //在声明的组件池中，设置需要生成的模版
        PagodaPool.getList<Pagoda>().setTemplate(PagodaObj[index].Obj[_num]);
        //在声明的组件池中，设置所有生成的塔pool的父节点
        PagodaPool.transform.parent = point;
        PagodaPool.transform.localRotation = Quaternion.Euler(0,0,0);

        PagodaPool.transform.localPosition = new Vector3(0, 0, 0);
        //利用改脚本简单的取出一个塔实例
        Pagoda pagoda = PagodaPool.takeUnit<Pagoda>();
        // The block is switched off right after the take, and OnUpdate switches it on again once
        // it is at or above y 0.
        pagoda.gameObject.SetActive(false);
        pagoda.transform.localPosition = new Vector3(0,_y,0);
        pagoda.transform.localRotation = Quaternion.Euler(0,_rotationAngle,0);
        objList.Add(pagoda.gameObject);
    }

    //塔的还原
    public void restoreObj()
    {
        // This removes the bottom block through restore() and lowers the follow target by 0.5,
        // which is the block spacing.
        if (objList.Count != 0)
        {
            highPagoda -= 0.5f;
            highPagodaV3 = new Vector3(point.localPosition.x, highPagoda, point.localPosition.z);
            objList[0].GetComponent<Pagoda>().restore();
            objList.RemoveAt(0);
        }
    }
    
}
