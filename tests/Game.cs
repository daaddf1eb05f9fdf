using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one process-wide scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene on the Unity stand-in and drives it as the host would.
/// </summary>
static class Game
{
    /// <summary>
    /// A fresh scene from empty prefs (or the saved ones), run through its first frame.
    /// </summary>
    public static void Load(bool keepSave = false, bool start = true)
    {
        Engine.Reset();
        if (!keepSave)
        {
            PlayerPrefs.DeleteAll();
        }
        GameScene.Load();
        if (start)
        {
            Engine.Frame();
        }
    }

    public static void RunUntil(Func<bool> done, int frames = 1500)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Engine.Frame();
        }
        Assert.True(done(), "not reached in " + frames + " frames");
    }

    public static void Click(GameObject panel, string button)
    {
        panel.transform.Find(button).GetComponent<Button>().onClick.Invoke();
    }

    public static GameObject Dlg(DlgId id)
    {
        return UI._instance.DlgList[(int)id];
    }

    public static Road Road
    {
        get { return RoadParent._instance.roadList[0].GetComponent<Road>(); }
    }

    /// <summary>
    /// Opens the running dialog and waits until the first tower's obstacle turns shooting on.
    /// </summary>
    public static void StartShooting()
    {
        UI._instance.ShowDlg(DlgId.RunIngDlg);
        RunUntil(() => BulletAdmin._instance.shooting);
    }
}
