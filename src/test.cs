/*
 * Change resets alpha to 1 and scale to 2.5 by 1.5 in X and Z. Each frame after that, alpha falls
 * by 0.05 while X and Z grow by 0.2 until they pass 4 and 3, and the object hides once alpha
 * reaches zero after about 20 frames.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    float time;
    bool state;
    float calTime;
    float AlphaValue = 1;
    // Start is called before the first frame update
    void Start()
    {
        calTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (state)
        {
            AlphaValue -= 0.05f;
            if (AlphaValue <= 0)
            {
                state = false;
                gameObject.SetActive(false);
            }
            if (transform.localScale.x <= 4)
            {
                transform.localScale = transform.localScale + new Vector3(0.2f, 0, 0);
            }
            if (transform.localScale.z <= 3)
            {
                transform.localScale = transform.localScale + new Vector3(0, 0, 0.2f);
            }
        }
        // The color is written every frame, even when idle; reading .material gives this renderer
        // its own material instance.
        gameObject.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, AlphaValue);
    }

    public void Change()
    {
        AlphaValue = 1;
        this.gameObject.SetActive(true);
        transform.localScale = new Vector3(2.5f, 0.5f, 1.5f);
        state = true;
    }
}
