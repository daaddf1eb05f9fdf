/*
 * Drives one pooled tower block. While another script keeps change set, each update widens the
 * block by 0.2 on x and z until it is about 1.5 past its starting scale, lowers its alpha, and
 * calls restore() once the alpha reaches zero. The starting scale is saved once in OnInitSecond,
 * and OnEnable resets the flag, the alpha and the scale, so a block taken again starts opaque and
 * at that size.
 */
using JalveTia.Pool;
using UnityEngine;
using UnityEngine.UI;

/*
 * 塔
 */
public class Pagoda : Pooled_BehaviorUnit
{
    
    [Header("开的改变")]
    public bool change;
    private float alphaValue = 1;
    [Header("获取最开始的原始大小")]
    private Vector3 startV3 = Vector3.zero;
    [Header("体质变化大大小")]
    private float size = 1.5f;
    private float time;
    
    protected override void OnInitFirst()
    {
        
    }

    protected override void OnInitSecond()
    {
        // This is the scale OnEnable puts back; until it is saved, startV3 stays zero and OnEnable
        // leaves the scale alone.
        startV3 = transform.localScale;
    }

    protected override void OnUpdate()
    {
        SizeEffect();
    }

    void OnEnable()
    {
        change = false;
        alphaValue = 1;
        if (startV3 != Vector3.zero)
        {
            this.transform.localScale = startV3;
        }
    }

    public override void restore()
    {
        base.restore();
    }

    //塔大小效果
    private void SizeEffect()
    {
        if (change)
        {
            // Alpha drops 0.05 per update, so about 20 updates fade the block out, after which it
            // goes back to its pool.
            alphaValue -= 0.05f;
            if (alphaValue <= 0)
            {
                change = false;
                restore();
            }

            // Starting from an x scale of 1, the <= check lets x step 1.0, 1.2 … 2.4 and then to
            // 2.6, where it stops because 2.6 is past 1 + 1.5.
            if (this.transform.localScale.x <= startV3.x + size)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x + 0.2f,this.transform.localScale.y,this.transform.localScale.z);
            }
            
            if (this.transform.localScale.z <= startV3.z +  size)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x,this.transform.localScale.y,this.transform.localScale.z + 0.2f);
            }
        }
        
        // This runs on every update, not only while change is set, so the alpha is written each
        // frame; going through .material gives this renderer its own material copy.
        this.gameObject.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, alphaValue);
    }
    
}
