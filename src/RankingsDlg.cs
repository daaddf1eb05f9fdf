using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 排行榜的一行
/// </summary>
public class rankData
{
    public string rankIndex;
    public string userName;
    public string score;
    public string avatarUrl;
}

/// <summary>
/// 排行榜界面
/// </summary>
public class RankingsDlg : MonoBehaviour
{
    [Header("排行榜的列表")]
    public List<RankItem> rankItems;

    /// <summary>
    /// Asks the ranking server for the world rankings with the best score, saves the place that
    /// comes back as "myrankIndex", and shows a row an item.
    /// </summary>
    public void WorldRankings()
    {
        string[] lines = RankingServer.Request((int)RPC.WorldRankings, UserData._instance.maxScore.ToString()).Split('\n');
        GameData.Instance.SetString("myrankIndex", lines[0]);
        for (int i = 0; i < rankItems.Count; i++)
        {
            rankItems[i].gameObject.SetActive(i + 1 < lines.Length);
            if (i + 1 < lines.Length)
            {
                string[] cells = lines[i + 1].Split(',');
                rankData data = new rankData { rankIndex = cells[0], userName = cells[1], score = cells[2], avatarUrl = cells[3] };
                rankItems[i].InitInfo(data, i + 1);
            }
        }
    }
}
