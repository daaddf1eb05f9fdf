using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public enum RPC
{
    /// <summary>
    /// Explicit values are the request codes, so they must not be renumbered.
    /// </summary>
    Login = 201,
    WorldRankings = 301,
    UploadMaxScore = 302,
}

public class ConfigList
{
    static private ConfigList instance = null;
    /// <summary>
    /// Created lazily on first access. All three configs are built with the instance.
    /// </summary>
    static public ConfigList Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ConfigList();
            }
            return instance;
        }
    }

    public TankeConfig TankeConfig = new TankeConfig();

    public BoxInfoConfig BoxInfoConfig = new BoxInfoConfig();

    public CardConfig cardConfig = new CardConfig();

    public ConfigList()
    {
        Load(TankeConfig, "TankeConfig");
        Load(BoxInfoConfig, "BoxInfoConfig");
        Load(cardConfig, "CardConfig");
    }

    /// <summary>
    /// Reads a table from Resources: a header line, then one row a line, its cells split by ','.
    /// </summary>
    static void Load(IConfig config, string name)
    {
        List<List<string>> rows = new List<List<string>>();
        string[] lines = Resources.Load<TextAsset>(name).text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() != "")
            {
                rows.Add(new List<string>(lines[i].Trim().Split(',')));
            }
        }
        config.resetData(rows);
    }
}
