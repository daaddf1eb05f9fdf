/*
 * Shows the player's diamond total from UserData in a text field, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Diamonds : MonoBehaviour
{
    [Header("钻石数量")]
    public Text DiamondsNum;
    void Start()
    {


    }

    void Update()
    {
        DiamondsNum.text = UserData._instance.diamonds.ToString();
    }
}
