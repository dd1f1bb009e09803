/*
 * Protobuf-net contract of sixteen string fields, each empty until set. Flags such as isOnline and
 * counts such as fightTimes are text, so every reader parses them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFriend
    {
        [ProtoMember(1)] public string factionName { get; set; } = "";
        [ProtoMember(2)] public string fightTimes { get; set; } = "";
        [ProtoMember(3)] public string fightValue { get; set; } = "";
        [ProtoMember(4)] public string friendlyExp { get; set; } = "";
        [ProtoMember(5)] public string friendlyLevel { get; set; } = "";
        [ProtoMember(6)] public string headPhotoId { get; set; } = "";
        /// <summary>
        /// isBeGivenGift and isGiveGift are distinct flags, each a string rather than a bool.
        /// </summary>
        [ProtoMember(7)] public string isBeGivenGift { get; set; } = "";
        [ProtoMember(8)] public string isGiveGift { get; set; } = "";
        [ProtoMember(9)] public string isOnline { get; set; } = "";
        [ProtoMember(10)] public string level { get; set; } = "";
        [ProtoMember(11)] public string name { get; set; } = "";
        [ProtoMember(12)] public string pid { get; set; } = "";
        [ProtoMember(13)] public string state { get; set; } = "";
        /// <summary>
        /// targetUserId and userId are separate ids held in the same record.
        /// </summary>
        [ProtoMember(14)] public string targetUserId { get; set; } = "";
        [ProtoMember(15)] public string userId { get; set; } = "";
        [ProtoMember(16)] public string vipId { get; set; } = "";
    }
}
