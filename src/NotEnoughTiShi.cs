using UnityEngine;
using UnityEngine.UI;

public class NotEnoughTiShi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Closes only for a button named "ExitBtn". Other names do nothing.
    /// </summary>
    public void onBtnLisenter(Button btn)
    {

        switch (btn.name)
        {
            case "ExitBtn":
                this.gameObject.SetActive(false);
                break;
        }
    }
}
