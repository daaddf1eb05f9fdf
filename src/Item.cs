/*
 * Controls one collectible, either a caged diamond or a caged box, and plays its break-open
 * sequence when a bullet hits it. OnEnable resets the cage materials and shows the right content.
 * PlayerAmin chains the cage and cat animations before calling back, and PlayerDiamonds awards
 * diamonds after its burst animation.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{

    [Header("道具的类型0--钻石，1----宝箱")]
    public int itemType;
    [Header("钻石")]
    public GameObject diamonds;
    [Header("宝箱")]
    public GameObject box;
    [Header("笼子炸开动画")]
    public Animation longziAnin;
    [Header("钻石炸开动画")]
    public Animation diamondsZhaKaiAnim;
    [Header("猫的动画")]
    public Animation maoAmin;
    static System.Action r;

    private void OnEnable()
    {
        // The cage materials and their original colors come from LongZiPool and are matched by
        // index, so customaryColor needs at least as many entries as materialLongZi.
        for (int i = 0; i < LongZiPool._instance.materialLongZi.Count; i++)
        {
            LongZiPool._instance.materialLongZi[i].color = LongZiPool._instance.customaryColor[i];
        }

        maoAmin.gameObject.SetActive(true);
        maoAmin.Play("Idle");
        diamondsZhaKaiAnim.gameObject.SetActive(false);
        // Any itemType other than 0 or 1 leaves both objects as they were.
        if (itemType == 0)
        {
            diamonds.SetActive(true);
            box.SetActive(false);
        }
        if (itemType == 1)
        {
            diamonds.SetActive(false);
            box.SetActive(true);
        }
    }
    void Update()
    {
    }


    public void PlayerAmin(System.Action act=null)
    {
        longziAnin.gameObject.SetActive(true);
        AudioManager.Instance.PlayAudioSourceSui("Sui");

        longziAnin.Play("ZhaKai");

        // The callback runs only after both animations end: first the cage burst, then the cat's
        // Zhuang clip.
        StartCoroutine(UI._instance.AnimListener(longziAnin, "ZhaKai", () => {
            maoAmin.Stop("Idle");
            maoAmin.gameObject.SetActive(true);
            maoAmin.Play("Zhuang");

            StartCoroutine(UI._instance.AnimListener(maoAmin, "Zhuang", () => {
                longziAnin.gameObject.SetActive(false);
                maoAmin.gameObject.SetActive(false);

                diamondsZhaKaiAnim.gameObject.SetActive(false);
                if (act != null)
                {
                    act();
                }
            }));

        }));
    }

    public void PlayerDiamonds()
    {
        diamondsZhaKaiAnim.gameObject.SetActive(true);
        diamondsZhaKaiAnim.Play("DiamondsZhaKai");
        StartCoroutine(UI._instance.AnimListener(diamondsZhaKaiAnim, "DiamondsZhaKai", () => {
            // Range(4, 20) on integers excludes 20, so 4 to 19 diamonds are added.
            int DiamondsNum = UnityEngine.Random.Range(4, 20);
            UserData._instance.addDiamonds(DiamondsNum);
            UserData._instance.Refresh();
        }));

        
    }
}
