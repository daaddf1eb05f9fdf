using System;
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
    /// Created lazily on first access. Both configs are built with the instance.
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
}
