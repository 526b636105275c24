/// <summary>
/// The game's shared enums. GameState starts at EMPTY, the state before Start; HV starts at NONE,
/// which GameRoot.Update reads for regions that set none.
/// </summary>
public enum GameState
{
    EMPTY,
    START,
    GAME,
    PAUSE,
    SUCCESS,
    FAIL,
    DoingSomething,
}

public enum PlayerState
{
    state_Run,
    state_Jump,
    state_Jump_Rise,
    state_Jump_Drop,
    state_Run_Drop,
    state_FailDrop,
    state_JumpSack,
    state_PlaneFly,
    state_ReachEnd,
    state_MeetBoss,
    state_StopMove,
}

public enum PlayerDir
{
    EMPTY,
    TOTHELEFT,
    TOTHERIGHT,
}

public enum HV
{
    NONE,
    HORIZONTAL,
    VERTICAL,
}

public enum DIR
{
    MID,
    LEFT,
    RIGHT,
}

/// <summary>GameRoot casts (level - 1) % 3 to this, so the order is fixed.</summary>
public enum MapStyleType
{
    Style1,
    Style2,
    Style3,
}

public enum RunningManType
{
    DIALOG_BOX,
    JUMP_SACK,
    PLANE,
    CLOSE,
}

public enum PropType
{
    Left_Sphere,
    Right_Sphere,
}

public enum ChoseType
{
}

/// <summary>The event types that DD.DDEvent carries between GamePref, UIRoot, GameCoin and GamePlayer.</summary>
public enum GameEventType
{
    gold_金币变更,
    cup_最高分数变更,
    level_当前关卡变更,
    floor_当前分数变更,
    JK_金块值变更消息,
    YB_银币值变更消息,
}

public enum DataRegionSizeType
{
    LEVEL_1,
    BOTTOM,
    TOP,
    END,
    SIZE2_Left,
    SIZE2_Right,
    SIZE3,
    SIZE4_Left,
    SIZE4_Right,
    SIZE5,
    SIZE6_Left,
    SIZE6_Right,
    SIZE7_Left,
    SIZE7_Right,
    SIZE8,
    V_M_长10_3层,
    V_M_长10_4层,
    V_M_长10_5层,
    V_M_长10_6层,
    V_M_长10_7层,
    V_M_长10_10层,
    V_M_长3_6层,
    V_L_长5_5层,
    V_R_长5_5层,
    H_L_长5_5层,
    H_R_长5_5层,
    H_L_长3_3层,
    H_R_长3_3层,
    H_L_1,
    H_R_1,
    H_R_2,
    H_L_6层_1,
}

public enum RegionName
{
    Bottom_1,
    Bottom_2,
    Bottom_3,
    Bottom_4,
    Top_1,
    Top_2,
    Top_3,
    Top_4,
    Top_5,
    Top_6,
    SIZE8,
    V_M_长10_3层_1,
    V_M_长10_3层_2,
    V_M_长10_3层_3,
    V_M_长10_3层_4,
    V_M_长10_3层_5,
    V_M_长10_4层_1,
    V_M_长10_4层_2,
    V_M_长10_4层_3,
    V_M_长10_4层_4,
    V_M_长10_5层_1,
    V_M_长10_5层_2,
    V_M_长10_5层_3,
    V_M_长10_5层_4,
    V_M_长10_5层_5,
    V_M_长10_5层_6,
    V_M_长10_5层_7,
    V_M_长10_5层_8,
    V_M_长10_5层_9,
    V_M_长10_5层_10,
    V_M_长10_5层_11,
    V_M_长10_6层_1,
    V_M_长10_6层_2,
    V_M_长10_6层_3,
    V_M_长10_6层_4,
    V_M_长10_6层_5,
    V_M_长10_7层_1,
    V_M_长10_7层_2,
    V_M_长10_7层_3,
    V_M_长10_7层_4,
    V_M_长10_7层_5,
    V_M_长3_6层,
    V_L_长5_5层_1,
    V_R_长5_5层_1,
    H_L_长5_5层_1,
    H_R_长5_5层_1,
    H_L_长3_3层,
    H_R_长3_3层,
    H_L_1,
    H_R_1,
    H_R_2,
    H_L_6_层_1,
}
