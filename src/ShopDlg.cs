using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店界面
/// </summary>
public class ShopDlg : MonoBehaviour
{
    public static ShopDlg _instance;
    [Header("坦克的展示")]
    public GameObject showPlayer;
    [Header("坦克的图片")]
    public List<Sprite> TanKeImg;
    [Header("坦克列表")]
    public List<PlayerItem> playerItems;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Fills each item with the tank of its index when the shop opens.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < playerItems.Count; i++)
        {
            playerItems[i].Info(i);
        }
    }
}
