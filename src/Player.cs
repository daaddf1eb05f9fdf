/*
 * Moves the player along the current road's route in stages. onMove1 drives to the next route
 * point, Rotate then turns in place toward the rotation stored for the following point, and
 * onMove2 drives to that point while turning and calls PagodaParent.NextPagoda when it arrives.
 * Road.InitInfo fills _routePoint and _rotationPoint, and each arrival drops entries so that index
 * 1 is the next target. Update also scrolls the chosen track material and starts or stops the
 * platform shake from BulletAdmin's shooting flag, and OnEnable resets the position and shows the
 * chosen tank.
 */
using System.Collections.Generic;
using JalveTia.Comp;
using UnityEngine;

/*
 * 角色
 */
public class Player : MonoBehaviour
{
    public static Player _instant;
    [Header("跑台")]
    public GameObject playerCube;
    [Header("跑台动画")]
    public Animation playerCubeAnim;
    [Header("路径的点坐标")]
    public List<Vector3> _routePoint;
    [Header("路径角度")]
    public List<Quaternion> _rotationPoint;
    [Header("是否可以移动1")]
    public bool moveBool1;
    [Header("是否可以移动2")]
    public bool moveBool2;
    [Header("是否旋转")]
    public bool rotateBool;
    
    [Header("坦克的履带材质列表")]
    public List<Material> tankeMaterialList;
    //当前的材质
    [Header("坦克的履带材质")]
    private Material tankeMaterial;
    //角色移动的速度
    [Header("角色移动的速度")]
    public int playerSpeed = 10;
    //坦克的履带材质转动速度
    [Header("坦克履带转动的速度")]
    public float tankeSpeedRotate = 0.4f;
    private float offset;
    //距离
    private float distance = 3;
    //角色移动阶段的抖动处理
    public bool vibrateBool;
    private int time1;
    private int time2;

    [Header("坦克的动画")]
    public Animation tankeAmin;
    [Header("猫的动画")]
    public Animation maoAmin;
    
    
    [Header("显示对应的坦克")]
    public List<GameObject> showTanKe;
    
    
    private void Awake()
    {
        _instant = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        Recover();
        RefreshShowTanke();
    }

    public void Recover()
    {
        this.transform.position = new Vector3(0,0, -9.78f);
        this.transform.localRotation = Quaternion.Euler(0,0,0);
    }
    
    // Update is called once per frame
    void Update()
    {
        // The material is picked every frame by the selected player id, which must be a valid
        // index into tankeMaterialList.
        tankeMaterial = tankeMaterialList[UserData._instance.nowPlayerID];
        //第一个阶段
        if (moveBool1)
        {
            onMove1();
            
        }
        //第二个阶段
        if (!moveBool1 && moveBool2)
        {
            // onMove2 runs only while moveBool1 is clear, so the first stage wins if both flags
            // are set.
            onMove2();
        }
        
        //跑台抖动
        if (BulletAdmin._instance.shooting)
        {
            PlayShake();
        }
        else
        {
            StopShake();    
        }

        //旋转
        if (rotateBool)
        {
            Rotate();
        }
    }

    //第一个阶段的移动
    public void onMove1()
    {
        if (_routePoint.Count > 1)
        {
            // The offset comes from Time.time rather than being added up, so the scroll carries on
            // smoothly between stages.
            offset = -Time.time * tankeSpeedRotate;
            tankeMaterial.mainTextureOffset = new Vector2(offset, 0);
            this.transform.position = Vector3.MoveTowards(transform.position, _routePoint[1], playerSpeed * Time.deltaTime);
            distance = (transform.position - _routePoint[1]).magnitude;
            // Dropping route index 0 makes the reached point index 0 and the next point index 1,
            // while dropping rotation index 1 leaves index 1 holding the next point's rotation,
            // which Rotate turns toward.
            if (distance <= 0)
            {
                moveBool1 = false;
                distance = 3;
                _routePoint.RemoveAt(0);
                _rotationPoint.RemoveAt(1);
                rotateBool = true;
            }
        }
    }
    
    //第二个阶段的移动,以及旋转阶段
    public void onMove2()
    {
        if (_routePoint.Count > 1)
        {
            offset = -Time.time * tankeSpeedRotate;
            tankeMaterial.mainTextureOffset = new Vector2(offset, 0);
            this.transform.position = Vector3.MoveTowards(transform.position, _routePoint[1], playerSpeed * Time.deltaTime);
            // Each update covers 0.2 of the remaining angle, so the turn slows as it nears the
            // target.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation,
                _rotationPoint[1], 0.2f);
            distance = (transform.position - _routePoint[1]).magnitude;
            if (distance <= 0)
            {
                moveBool2 = false;
                distance = 3;
                _routePoint.RemoveAt(0);
                _rotationPoint.RemoveAt(1);
                // Nothing in this class sets moveBool1 or moveBool2 again after this arrival.
                PagodaParent._instance.NextPagoda();
            }
        }
    }

    //开始shake
    public void PlayShake()
    {
        // StopShake runs on every update while not shooting and puts the platform back at y 0.192.
        if (!playerCubeAnim.IsPlaying("Shake") && !UserData._instance.die)
        {
            playerCubeAnim.Play("Shake");
        }
    }

    //结束Shake
    public void StopShake()
    {
        playerCubeAnim.Stop("Shake");
        playerCubeAnim.transform.localPosition = new Vector3(0,0.192f,0);
    }

    //旋转
    public void Rotate()
    {
        // Unity's quaternion == allows a small tolerance, so Slerp by 0.1 reaches equality in a
        // finite number of updates and hands over to onMove2.
        if (transform.rotation != _rotationPoint[1])
        {
            offset = -Time.time * 0.1f;
            tankeMaterial.mainTextureOffset = new Vector2(offset, 0);
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation,
                _rotationPoint[1], 0.1f);
        }
        else
        {
            rotateBool = false;
            moveBool2 = true;
        }
    }

    //刷新展示的坦克
    public void RefreshShowTanke()
    {
        // Only the entry whose index matches the selected player id stays active.
        for (int i = 0; i < showTanKe.Count; i++)
        {
            if (UserData._instance.nowPlayerID == i)
            {
                showTanKe[i].SetActive(true);
            }
            else
            {
                showTanKe[i].SetActive(false);
            }
        }
    }
}
