using UnityEngine;

public class mobileShake : MonoBehaviour
{
    private float old_y;
    private float new_y;
    public float distance = 0.3f;
    private float max_y;
    private float min_y;
    private float d_y;
    public int shakeTime;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        new_y = Input.acceleration.y;
        d_y = new_y - old_y;
        old_y = new_y;
        // Counts an upward jump in y acceleration larger than distance, at most once per second,
        // and vibrates.
        if (d_y > distance && timer > 1)
        {
            shakeTime++;
            timer = 0;
            Handheld.Vibrate();
        }
    }
}
