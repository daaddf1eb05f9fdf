/*
 * Bridges to an Android SDK class through JNI. Awake looks the class up and leaves SDKControl null
 * if that fails, and every later call goes to the SDK only when the class exists. OnEnable reads
 * three switches from the SDK into UserData, using defaults when there is no SDK. The end of a
 * video ad comes back through ToUnity as a string message, which restores the time scale and runs
 * the saved callback once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShowAdTool : MonoBehaviour
{
    /// <summary>
    /// OnEnable writes into UserData._instance, so UserData must be awake before this object is
    /// enabled.
    /// </summary>
    public static ShowAdTool _instance = null;
    private Action VideoAdBack;
    public AndroidJavaClass instance_JClass;
    public AndroidJavaObject instance_JObject;
    public static AndroidJavaClass SDKControl;

    void Awake()
    {
        _instance = this;
        //判断是否报错
        try
        {
            // If construction throws, for example when no Java class is reachable, the catch
            // leaves SDKControl null and every SDK call below is skipped.
            SDKControl = new AndroidJavaClass("com.cloud.sdk.controls.SDKControl");
        }
        catch (Exception ex)
        {
            //没有使用可视化工程
            SDKControl = null;
            Debug.Log(ex.Message);
        }
    }

    void OnEnable()
    {
        //游戏开始是否显示视频广告
       yesOrNoVideo();
        //是否走安卓的退出
        DoHavaAndroidExit();
        //是否显示FPS
        ShowFPS();
    }

    public void ShowAdUnity(string Type, int AdIndex, System.Action act = null)
    {
        int index = 1;
        switch (Type)
        {
            case "Video":
                index = 1;
                break;
            case "Interstitial":
                index = 2;
                break;
            case "Banner":
                index = 3;
                if (SDKControl != null)
                {
                    // A banner request also asks the SDK to make the banner visible before showAd
                    // is sent.
                    SDKControl.CallStatic("bannerVISIBILITY");
                }
                break;
            case "Splash":
                index = 4;
                break;
        }
        // A null callback keeps any earlier one, so the next VideoClose can run a callback that a
        // previous request registered.
        if (act != null)
        {
            VideoAdBack = act;
        }
        if (SDKControl != null)
        {
            SDKControl.CallStatic("showAd", Type, AdIndex.ToString());
        }
    }

    /// <summary>
    /// Messages are matched as exact strings. VideoClose restores the time scale to 1 and runs the
    /// pending callback once, then clears it; VideoError only restores the time scale and keeps the
    /// callback for a later close.
    /// </summary>
    public void ToUnity(string str)
    {
        if (str == "VideoClose")
        {
            Time.timeScale = 1;
            if (VideoAdBack != null)
            {
                VideoAdBack();
                VideoAdBack = null;
            }
        }
        if (str == "VideoError")
        {
           Time.timeScale = 1;
        }
    }

    public void CloseBanner()
    {
        if (SDKControl != null)
        {
            SDKControl.CallStatic("bannerGONE");
        }
    }

    public void Vibrate()
    {
        if (SDKControl != null)
        {
            SDKControl.CallStatic("vibrations");
        }
    }

    //是否显示视频
    public void yesOrNoVideo()
    {
        // Defaults used when there is no SDK: video available ("1"), the game's own exit dialog
        // ("1"), and FPS hidden ("0").
        string havaVideo = "1";
        if (SDKControl != null)
        {
            havaVideo = SDKControl.CallStatic<string>("yesOrNoVideo");
        }
        UserData._instance.haveVideo = havaVideo;
    }

    /// <summary>
    /// 游戏退出
    /// </summary>
    public void DoExit()
    {
        if (SDKControl != null)
        {
            SDKControl.CallStatic("doExit");
        }
    }

    /// <summary>
    /// 是否走安卓的退出
    /// </summary>
    public void DoHavaAndroidExit()
    {
        string haveAndroid = "1";
        if (SDKControl != null)
        {
            haveAndroid = SDKControl.CallStatic<string>("doHavaAndroidExit");
        }
        UserData._instance.havaAndroidExit = haveAndroid;
    }

    /// <summary>
    /// 是否显示FPS
    /// </summary>
    public void ShowFPS()
    {
        string isShow = "0";
        if (SDKControl != null)
        {
            isShow = SDKControl.CallStatic<string>("showFPS");
        }
        UserData._instance.showFPS = isShow;
        // UI may not be awake on first enable; UI.Start reads the same flag, so the FPS node is
        // set in either order.
        if (UI._instance != null)
        {
            if(UserData._instance.showFPS == "1")
            {
                UI._instance.FPS.SetActive(true);
            }
            else
            {
                UI._instance.FPS.SetActive(false);
            }
        }
       
    }
}
