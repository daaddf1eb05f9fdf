/*
 * Drives one pooled bullet that flies straight along local z and reacts to trigger hits by the
 * layer of what it hit: scoring, spending or refunding shots, and starting item animations.
 * OnEnable resets the bounce state and plays the shot sound each time the pool hands the bullet
 * out. Hits on diamonds and on the last-shot cage keep the bullet alive until the item's animation
 * calls DiamondsBank or BoxBack, which return it to the pool. Obstacle hits make it bounce back
 * until its speed drops.
 */
using JalveTia.Pool;
using UnityEngine;

public class Bullet : Pooled_BehaviorUnit
{
    [Header("是否碰到障碍物反弹")]
    public bool rebound;
    Collider _other;
    //子弹向前运动的速度
    [Header("子弹向前运动的速度")]
    public int bulletSpeed = 10;
    //反弹的速度
    [Header("反弹的速度")]
    float reboundSpeed = 30;
    //反弹的角度
    [Header("反弹的角度")]
    Vector3 reboundAngle = new Vector3(0,0,-1);
    Vector3 v3_y = new Vector3(0,0.4f,0);
    Vector3 v3_x = new Vector3(0.4f, 0, 0);
    [Header("声音")]
    public AudioSource shootingAud;

    protected override void OnInitFirst()
    {
        reboundAngle = new Vector3(0, 0, -1);

    }
 
    protected override void OnInitSecond()
    {

     
    }

    protected override void OnUpdate()
    {
        if (rebound == false)
        {
            transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);
            // Pins local x and y to zero each frame so the bullet stays on the lane's centre line.
            transform.localPosition = new Vector3(0,0, transform.localPosition.z);
            transform.Translate(Vector3.forward * bulletSpeed * Time.deltaTime);
            // At the default 10 units per second, a bullet starting at z = 0 reaches 23 in 2.3
            // seconds and is returned to the pool.
            if (transform.localPosition.z >= 23)
            {
                this.restore();
            }

        }
        else
        {
            // The bounce speed drops 0.3 per frame from 30, so the bullet is returned after about
            // 34 frames, once it is at or below 20.
            reboundSpeed -= 0.3f;
            transform.Translate(reboundAngle * reboundSpeed * Time.deltaTime);
            if (reboundSpeed <= 20)
            {
                this.restore();
            }
        }
    }
    private void OnEnable()
    {
        if (UserData._instance.soundBool == false)
        {
            shootingAud.Play();
        }
        rebound = false;
        // Pooled bullets are reused, so the bounce state is reset here or a reused bullet would
        // start out bouncing.
        reboundSpeed = 30;
    }
    public override void restore()
    {
        base.restore();
    }
    void OnTriggerEnter(Collider other)
    {
        //震动
        if (UserData._instance.vibrateBool == false)
        {
            ShowAdTool._instance.Vibrate();
        }
        if (other.gameObject.layer == Layer.Pagoda)
        {
            Down();
            // Each scoring hit adds the current card number plus one; on card 2 that is 3 points.
            UserData._instance.nowScore += UserData._instance.nowCard + 1;
            PagodaParent._instance.restoreObj();
            BigTeXiaoPool._instance.Create(other.gameObject);
            restore();
        }

        if (other.gameObject.layer == Layer.Diamonds)
        {
            Down();
            _other = other;
            // Range(0, 100) yields 0 to 99, so num <= 9 gives a 10% chance of the diamond burst.
            int num = UnityEngine.Random.Range(0, 100);
            if (num <= 9)
            {
                other.transform.parent.gameObject.GetComponent<Item>().PlayerDiamonds();
            }
            //声音写其他地方
            other.transform.parent.gameObject.GetComponent<Item>().PlayerAmin(DiamondsBank);
        }
        if (other.gameObject.layer == Layer.Box)
        {
            Down();
            _other = other;
            UserData._instance.nowScore += UserData._instance.nowCard + 1;
            // bulletNum is the shots left. Only when it is zero does the hit open the cage and set
            // the result flags through BoxBack; earlier shots spawn the cage-burst effect and
            // recycle the bullet.
            if (BulletAdmin._instance.bulletNum == 0)
            {
                if (other.transform.parent.GetComponent<Item>().longziAnin.isPlaying == false)
                {
                    other.transform.parent.gameObject.GetComponent<Item>().PlayerDiamonds();
                    other.transform.parent.gameObject.GetComponent<Item>().PlayerAmin(BoxBack);
                }

            }
            else
            {
                LongZiPool._instance.Create(other.gameObject);
                restore();
            }
        }
        if (other.gameObject.layer == Layer.Obstacle)
        {
            UserData._instance.des = "1";
            AudioManager.Instance.PlayAudioEffect("Obstacle");
            UserData._instance.die = true;
            float x = UnityEngine.Random.Range(-0.2f, 0.2f);
            float y = UnityEngine.Random.Range(0.1f, 0.4f);
            // The negative z sends the bullet back toward the shooter with a small random sideways
            // and upward tilt.
            reboundAngle = new Vector3(x, y, -1);
            //反弹
           
            rebound = true;
            
            if (UserData._instance.showResultDlg == false)
            {
                UserData._instance.showResultDlg = true;
            }
            // The shot that hit the obstacle is given back to the count.
            BulletAdmin._instance.bulletNum++;
        }
     
    }
    void DiamondsBank()
    {
        if (_other != null)
        {
            UserData._instance.nowScore += UserData._instance.nowCard + 1;
            BulletAdmin._instance.shooting = false;
            _other.gameObject.SetActive(false);
            if (RunIngDlg._instance != null)
            {
                RunIngDlg._instance.moveCatBool = true;
                RunIngDlg._instance.playerMove = true;
            }
        }
        else
        {
            Player._instant.moveBool1 = true;
        }
        restore();
    }
    void BoxBack()
    {
        if (_other != null)
        {
            UserData._instance.des = "0";
            UserData._instance.Refresh();
            BulletAdmin._instance.shooting = false;
            _other.gameObject.SetActive(false);
            if (RunIngDlg._instance != null)
            {
                RunIngDlg._instance.moveCatBool = true;
                RunIngDlg._instance.playerMove = true;
                RunIngDlg._instance.resultDlg = true;


            }
        }
        restore();
    }


    void Down()
    {
        // When only one pagoda object remains, the first obstacle of the first road is told to
        // sink.
        if (PagodaParent._instance.objList.Count == 1)
        {
            RoadParent._instance.roadList[0].GetComponent<Road>().obstacleList[0].GetComponent<Obstacle>().downBool = true;
        }
    }
}
