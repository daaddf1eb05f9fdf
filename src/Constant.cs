using UnityEngine;

public enum ItemColor
{
    Blue,
    Red,
    Black
}

public enum CameraMode
{
    //普通
    Normal,
    //追赶
    Pursue,
    //结算
    Result
};

public enum RoadType
{
    /// <summary>
    /// 正常
    /// </summary>
    Normal,
    /// <summary>
    /// 死亡
    /// </summary>
    Die
}

public enum RoadClipType
{
    /// <summary>
    /// 上下插起
    /// </summary>
    UpDownMove,
    /// <summary>
    /// 前后插起
    /// </summary>
    FowardBackMove,
    /// <summary>
    /// 旋转动物
    /// </summary>
    Rotate
}


public enum WindowId
{
    //主窗口
    MainWindow,
    //游戏窗口
    GameWindow,
    //结算窗口
    ResultWindow,
    //选择界面
    SelectWindow,
    //奖励窗口
    RewardWindow
}

public enum AudioId
{
    JumpAudio,
    CollectAudio,
    FallGroundAudio,
    RunAudio,
    DieAudio,
    EatCoin,
}

/// <summary>
/// Names the places where a gift box can be offered.
/// </summary>
public enum GiftNode
{
    // 主界面礼盒
    GiftNode_Main,
    //获取不到视频，扣除1体力退出
    GiftNode_LackEnergy,
    //付费次数不足
    mGiftNode_GameTiLiNo,
    //退出游戏
    mGiftNode_Exit,
}
