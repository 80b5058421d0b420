/// <summary>
/// Value enums for account kinds, gender, ad placements, store platforms, cloud drift and movement
/// paths; the explicit numbers fix each member's integer value.
/// </summary>
public enum AccountType
{
    ANONYMOUS = 0,
    REGISTERED = 1,
    SINA_WEIBO = 2,
    QQ = 3,
    QQ_WEIBO = 4,
    ND91 = 5,
    WEIXIN = 6,
    /// <summary>
    /// Values 7 to 10 have no member, so the numbered types start at 11.
    /// </summary>
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20,
}

public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}

public enum InterstitialAdPos
{
    /// <summary>
    /// Numbering starts at 1, so a default value of 0 matches no named member.
    /// </summary>
    Home = 1,
    Dead = 2,
    Shop = 3,
    Setting = 4,
    Pause = 5,
}

public enum PlatformType
{
    Normal = 0,
    Oppo = 1,
    Vivo = 2,
    G3839 = 3,
    Mi = 4,
    Huawei = 5,
}

public enum VideoRewardAdPos
{
    Video = 1,
    Item = 2,
    Revive = 3,
    Reward = 4,
}

public enum eCloudFlowBehavior
{
    SwitchLeftRight = 0,
    FlowTheSameWay = 1,
}

public enum eMoveMethod
{
    LeftRight = 0,
    UpDown = 1,
    CircularXY_Clockwise = 2,
    CircularXY_CounterClockwise = 3,
    CircularXZ_Clockwise = 4,
    CircularXZ_CounterClockwise = 5,
    CircularYZ_Clockwise = 6,
    CircularYZ_CounterClockwise = 7,
}
