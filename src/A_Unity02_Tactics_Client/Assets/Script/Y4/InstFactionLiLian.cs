/*
 * Protobuf-net contract of thirteen string fields, each empty until set. Id lists, counts, flags
 * and state values are all carried as text, so every reader parses them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFactionLiLian
    {
        [ProtoMember(1)] public string defHeroIds { get; set; } = "";
        [ProtoMember(2)] public string fightValue { get; set; } = "";
        [ProtoMember(3)] public string finishTime { get; set; } = "";
        [ProtoMember(4)] public string guardHeroIds { get; set; } = "";
        /// <summary>
        /// isRobot is a string, not a bool, so each reader decides how to test it.
        /// </summary>
        [ProtoMember(5)] public string isRobot { get; set; } = "";
        [ProtoMember(6)] public string liLianLevel { get; set; } = "";
        [ProtoMember(7)] public string liLianType { get; set; } = "";
        [ProtoMember(8)] public string name { get; set; } = "";
        [ProtoMember(9)] public string qiangJieState { get; set; } = "";
        [ProtoMember(10)] public string quickFinishTimes { get; set; } = "";
        /// <summary>
        /// quickFinishTimes and refTimes are counts stored as text, empty until set.
        /// </summary>
        [ProtoMember(11)] public string refTimes { get; set; } = "";
        [ProtoMember(12)] public string state { get; set; } = "";
        [ProtoMember(13)] public string userId { get; set; } = "";
    }
}
