/*
 * Prints a trace of one automatic run: the state seen on the previous frame is kept in locals, and
 * a line is printed only when the tower, the score, gems, cats or death changes.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Does Unity's part: loads the game's scene, presses start as a player's touch would, and runs the
/// frames until the revive or result dialog opens, printing the run as it goes.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Load();
        UserData user = UserData._instance;
        Console.WriteLine("Start: " + user.diamonds + " gems, " + user.haveCatNum + " cats, tank " + user.nowPlayerID);
        Engine.Frame();
        UnityEngine.Object.FindObjectOfType<OnButtonPressed>().OnPointerDown(new PointerEventData());

        // -1 matches no tower, so the first tower with blocks is printed.
        int tower = -1;
        int score = 0;
        int gems = user.diamonds;
        int cats = user.haveCatNum;
        bool dead = false;
        // 60 × 120 = 7,200 frames, two minutes at 60 frames a second, which the message after the
        // loop assumes.
        for (int frame = 0; frame < 60 * 120; frame++)
        {
            Engine.Frame();
            PagodaParent pagodas = PagodaParent._instance;
            // Waits for the tower's blocks to exist, so a tower is printed once, with its real
            // block count.
            if (pagodas.nowPagodaNum != tower && pagodas.objList.Count > 0)
            {
                tower = pagodas.nowPagodaNum;
                Console.WriteLine("Tower " + tower + ": " + pagodas.objList.Count + " blocks, " + BulletAdmin._instance.bulletNum + " bullets");
            }
            if (user.nowScore != score || user.diamonds != gems || user.haveCatNum != cats)
            {
                score = user.nowScore;
                gems = user.diamonds;
                cats = user.haveCatNum;
                Console.WriteLine("  hit: score " + score + ", gems " + gems + ", cats " + cats);
            }
            if (user.die && !dead)
            {
                dead = true;
                Console.WriteLine("  a bullet hit the obstacle: the tank is dead");
            }
            // The revive dialog is checked before the result dialog, both by their DlgId index
            // into DlgList.
            foreach (DlgId id in new[] { DlgId.InSituReviveDlg, DlgId.ResultDlg })
            {
                if (UI._instance.DlgList[(int)id].activeSelf)
                {
                    Console.WriteLine(id + " opened after " + Time.time.ToString("f1") + " s: score " + user.nowScore + ", " + user.diamonds + " gems saved");
                    return;
                }
            }
        }
        Console.WriteLine("No dialog opened in two minutes");
    }
}
