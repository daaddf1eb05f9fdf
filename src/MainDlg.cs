/*
 * Registers the main dialog as the static _instance on wake and holds its logo animation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面
/// </summary>
public class MainDlg : MonoBehaviour
{
    public static MainDlg _instance;
    [Header("Logo的动画")]
    public Animation logoAnim;

    private void Awake()
    {
        _instance = this;
    }
}
