/// <summary>
/// 玩家当前动作状态(PlayerMoveAi.switcher)
/// </summary>
public enum Switch
{
    Idle,//空闲
    Skill,//技能模式
    Fight_Attack//攻击中
}
