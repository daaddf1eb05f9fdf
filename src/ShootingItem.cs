/*
 * A pooled shot sound: when enabled it takes ShootingPool's current pitch, and after 60 OnUpdate
 * calls it resets its counter and calls restore().
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;

public class ShootingItem : Pooled_BehaviorUnit
{
    public AudioSource audioSource;
    private int time;
    protected override void OnInitFirst()
    {
    }

    protected override void OnInitSecond()
    {
    }

    protected override void OnUpdate()
    {
        time++;
        if (time % 60 == 0)
        {
            time = 0;
            restore();
        }
    }

    void OnEnable()
    {
        audioSource.pitch = ShootingPool._instance.pitchValue;
    }


    public override void restore()
    {
        base.restore();
    }
    
}
