/*
 * Counts frames and, once more than UpdateInterval seconds of real time have passed, divides the
 * count by the elapsed time: 30 frames over 0.5 s gives 60.00.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFPS : MonoBehaviour
{
    public float UpdateInterval = 0.5f;

    private float _lastInterval;
    private int _frames = 0;
    private float _fps;
    public Text FPS;
    void Start()
    {
        _lastInterval = Time.realtimeSinceStartup;
        _frames = 0;
    }

    // Update is called once per frame
    void Update()
    {
        ++_frames;
        if (Time.realtimeSinceStartup > _lastInterval + UpdateInterval)
        {
            //计算方法
            _fps = _frames / (Time.realtimeSinceStartup - _lastInterval);
            _frames = 0;
            _lastInterval = Time.realtimeSinceStartup;
        }

        // The text is rewritten every frame with the last average, so it reads 0.00 until the
        // first interval ends.
        FPS.text = _fps.ToString("f2");
    }
}
