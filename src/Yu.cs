/*
 * Moves an object back and forth along local X between -distance and +distance at speed units per
 * second. It turns 180 degrees about Y at the left end and back again at the right end.
 */
using UnityEngine;

public class Yu : MonoBehaviour
{
    private float radian;//弧度
    [Header("左右运动的速度")]
    public float speed = 1;
    [Header("左右运动的距离")]
    public float distance = 18f;

    private float dsLeft = 100f;
    [Header("左边距的坐标")]
    private Vector3 left = new Vector3(0, 0, 0);

    private float dsRigth = 100f;
    [Header("右边距的坐标")]
    private Vector3 rigth = new Vector3(0, 0, 0);

    private Vector3 v3 = new Vector3(0, 0, 0);

    [Header("是否向右，默认向右")]
    public bool rightBool = true;

    // Start is called before the first frame update
    void Start()
    {
        //左右边距的坐标
        left = new Vector3(-distance, transform.localPosition.y, transform.localPosition.z);
        rigth = new Vector3(distance, transform.localPosition.y, transform.localPosition.z);
        if (rightBool)
        {
            // rightBool true starts the object heading for the left end; false heads it for the
            // right end.
            v3 = left;
        }
        else
        {
            v3 = rigth;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void Move()
    {
        dsLeft = (this.transform.localPosition - left).magnitude;
        dsRigth = (this.transform.localPosition - rigth).magnitude;
        // A reversal needs an exact hit; MoveTowards lands on the target once it is within one
        // step, so the distance becomes 0 there.
        if (dsLeft <= 0)
        {
            v3 = rigth;
            //180度换面
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        if (dsRigth <= 0)
        {
            v3 = left;
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, v3, speed * Time.deltaTime);
    }
}
