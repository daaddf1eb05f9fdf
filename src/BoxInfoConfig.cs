using System.Collections.Generic;
using UnityEngine;

public class BoxInfo
{
    public int Diamonds;
}

/// <summary>
/// 礼盒表: one row a box, "Diamonds".
/// </summary>
public class BoxInfoConfig : IConfig
{
    public List<BoxInfo> _BoxInfo = new List<BoxInfo>();

    public void resetData(List<List<string>> data)
    {
        _BoxInfo = new List<BoxInfo>();
        foreach (var row in data)
        {
            _BoxInfo.Add(new BoxInfo { Diamonds = int.Parse(row[0]) });
        }
    }

    /// <summary>
    /// A box past the last row gives the last row: the last reward repeats.
    /// </summary>
    public BoxInfo GetInfo(int id)
    {
        return _BoxInfo[System.Math.Min(id, _BoxInfo.Count - 1)];
    }
}
