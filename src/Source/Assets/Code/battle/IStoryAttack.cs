public interface IStoryAttack
{
    /// <summary>
    /// 英雄开始攻击
    /// </summary>
    void attackHandler();

    /// <summary>
    /// 攻击结束,使英雄归位
    /// </summary>
    void havePlayEnd();
}
