/*
 * Turns the level table's string cells into CardInfo rows: the four single cells parse as ints,
 * and the three list cells split on ';' into one value per tower, with ObstacSpeed read in the
 * invariant culture so a '.' decimal parses on any locale.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CardInfo
{
    //道路
    public int Road;
    //每个塔的块数
    public List<int> PagodaNum;
    //每块的旋转角度
    public int RotationAngle;
    //塔的类型
    public int PagodaType;
    //每个塔的障碍物
    public List<int> ObstacleId;
    //最后一个塔多的子弹
    public int Num;
    //每个塔的障碍物转速
    public List<float> ObstacSpeed;
}

/// <summary>
/// 关卡表: one row a card, "Road,PagodaNum,RotationAngle,PagodaType,ObstacleId,Num,ObstacSpeed";
/// a list is its values joined by ';', one a tower.
/// </summary>
public class CardConfig : IConfig
{
    public List<CardInfo> _CardInfo = new List<CardInfo>();

    public void resetData(List<List<string>> data)
    {
        _CardInfo = new List<CardInfo>();
        foreach (var row in data)
        {
            _CardInfo.Add(new CardInfo
            {
                Road = int.Parse(row[0]),
                PagodaNum = Split(row[1]).ConvertAll(int.Parse),
                RotationAngle = int.Parse(row[2]),
                PagodaType = int.Parse(row[3]),
                ObstacleId = Split(row[4]).ConvertAll(int.Parse),
                Num = int.Parse(row[5]),
                ObstacSpeed = Split(row[6]).ConvertAll(s => float.Parse(s, CultureInfo.InvariantCulture)),
            });
        }
    }

    /// <summary>
    /// An empty cell still gives one entry, "", which int.Parse and float.Parse then reject.
    /// </summary>
    static List<string> Split(string cell)
    {
        return new List<string>(cell.Split(';'));
    }

    /// <summary>
    /// Unlike BoxInfoConfig, an id past the last row throws rather than repeating a row.
    /// </summary>
    public CardInfo GetInfo(int id)
    {
        return _CardInfo[id];
    }
}
