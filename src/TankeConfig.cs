using System.Collections.Generic;
using UnityEngine;

public class TankeInfo
{
    public string Name;
    /// <summary>
    /// Price[0] 1 is a gem price, anything else a price in 元; Price[1] is the amount.
    /// </summary>
    public List<int> Price;
}

/// <summary>
/// 坦克表: one row a tank, "Name,PriceType,Price".
/// </summary>
public class TankeConfig : IConfig
{
    public List<TankeInfo> _TankeInfo = new List<TankeInfo>();

    public void resetData(List<List<string>> data)
    {
        _TankeInfo = new List<TankeInfo>();
        foreach (var row in data)
        {
            _TankeInfo.Add(new TankeInfo { Name = row[0], Price = new List<int> { int.Parse(row[1]), int.Parse(row[2]) } });
        }
    }

    public TankeInfo GetInfo(int id)
    {
        return _TankeInfo[id];
    }
}
