/*
 * Plays a short cage-burst effect. After Info sets it up, the item grows and fades its two
 * renderers for a few frames and then returns itself to the pool.
 */
using JalveTia.Pool;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 生成笼子的子物体的组件
/// </summary>
public class LongZiPoolItem : Pooled_BehaviorUnit
{
    /// <summary>
    /// 颜色
    /// </summary>
    public Color mColor1;
    public Color mColor2;
    public Color mColor3;
    public Color mColor4;
    int time = 0;
    bool change;
    //得到两个renderer.material
    /// <summary>
    /// 渲染组件数组
    /// </summary>
    public List<GameObject> obj;
    //变大
    Vector3 s3 = new Vector3(0.05f, 0.05f, 0.05f);

    Vector3 s3_1 = new Vector3(1, 1, 1);
    Vector3 v3 = new Vector3(0, 0, 0);

    protected override void OnInitFirst()
    {

    }

    protected override void OnInitSecond()
    {

    }

    protected override void OnUpdate()
    {
        time++;
        // time counts frames from zero and the tenth frame returns the item. Scale grows by 0.05
        // on frames 1 to 9, ending near 1.45, and time is reset so a reused item starts over.
        if (time % 10 == 0)
        {
            time = 0;
            change = false;
            this.restore();
        }
        //调用夸张动画，才变大和半透明
        if (change)
        {
            transform.localScale += s3;
            // The fade is skipped while the working color equals mColor1.
            if (mColor1 != mColor2)
            {
                // Alpha drops only while it is at least zero; from 1.0 it passes below zero on
                // about the seventh frame and then stays there.
                if (mColor2.a >= 0)
                {
                    mColor2.a -= 0.15f;
                }
                obj[0].GetComponent<Renderer>().material.color = mColor2;
            }
            if (mColor3 != mColor4)
            {
                if (mColor4.a >= 0)
                {
                    mColor4.a -= 0.15f;
                }
                obj[1].GetComponent<Renderer>().material.color = mColor4;
            }
          
        }
    }
    private void OnEnable()
    {
    }
    public override void restore()
    {
        base.restore();
    }
    public void Info(GameObject obj)
    {
        mColor2 = LongZiPool._instance.customaryColor[0];
        mColor4 = LongZiPool._instance.customaryColor[1];
        transform.localScale = s3_1;
        transform.localRotation = obj.transform.localRotation;
        transform.localPosition = v3;
        change = true;
    }
}
