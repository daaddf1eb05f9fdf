/*
 * Moves an obstacle through its life. It rises to its local origin when enabled, spins its ring
 * while the player is alive, and sinks and destroys itself once downBool is set. Reaching the top
 * turns shooting on, and the spin speed comes from the card config for the current card and
 * pagoda.
 */
using UnityEngine;


/// <summary>
/// 怪物管理
/// </summary>
public class Obstacle : MonoBehaviour
{
    [Header("旋转的物体")]
    public Transform moveHuan;
    [Header("是否下降")]
    public bool downBool;
    //旋转的速度
    [Header("转动速度，负数是反方向")]
    public float rotateSpeed = 0.2f;
    //向上移动
    [Header("是否上升")]
    public bool upBool = true;
    //上升下降的速度

    [Header("上升下降的速度")]
    float speed = 1;
    //上升结束位置v3
    Vector3 upV3 = new Vector3(0, 0, 0);
    //下降结束位置v3
    Vector3 downV3 = new Vector3(0, -0.6f, 0);

    //与终止点的距离
    float distanceUp = 4;
    float distanceDown = 4;

    private void OnEnable()
    {
        distanceUp = 4;
        distanceDown = 4;
        upBool = true;
        downBool = false;
        CardConfig carData = ConfigList.Instance.cardConfig;
        int id;
        id = UserData._instance.nowCard;
        // Card numbers past the end of the config pick a random card instead, so any card number
        // still gets settings.
        if (id >= carData._CardInfo.Count)
        {
            id = Random.Range(0, carData._CardInfo.Count);
        }
        rotateSpeed = carData.GetInfo(id).ObstacSpeed[PagodaParent._instance.nowPagodaNum];
    }

    void Update()
    {
        //控制上升和下降
        if (UserData._instance != null && moveHuan != null)
        {
            if (UserData._instance.die == false)
            {
                if (upBool == false && downBool == false)
                {
                    // Turns by rotateSpeed degrees per frame; a negative value turns the other
                    // way.
                    moveHuan.Rotate(Vector3.up * rotateSpeed);
                }
            }
        }
        if (upBool == true)
        {
            moveUp();
        }
        if (downBool == true)
        {
            moveDown();
        }

    }


    /// <summary>
    /// 怪物上升
    /// </summary>
    void moveUp()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, upV3, speed * Time.deltaTime);
        distanceUp = (transform.localPosition - upV3).magnitude;
        // MoveTowards lands exactly on the target, so the distance reaches zero and the rise ends.
        if (distanceUp <= 0)
        {
            upBool = false;
            distanceUp = 4;
            BulletAdmin._instance.shooting = true;
            UserData._instance.obstacleUpOver = true;
        }
    }
    /// <summary>
    /// 怪物下降
    /// </summary>
    void moveDown()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, downV3, speed * Time.deltaTime);
        distanceUp = (transform.localPosition - downV3).magnitude;
        if (distanceUp <= 0)
        {
            downBool = false;
            distanceDown = 4;
            // Dropping the 0.6 units from the origin at speed 1 takes about 0.6 seconds before the
            // object is destroyed.
            Destroy(gameObject);
        }
    }
}
