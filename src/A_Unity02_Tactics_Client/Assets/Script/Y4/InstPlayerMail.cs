/*
 * Protobuf message for one mail entry: mailId with isRead and rewardTime, all strings that start
 * empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerMail
    {
        [ProtoMember(1)] public string isRead { get; set; } = "";
        [ProtoMember(2)] public string mailId { get; set; } = "";
        [ProtoMember(3)] public string rewardTime { get; set; } = "";
    }
}
