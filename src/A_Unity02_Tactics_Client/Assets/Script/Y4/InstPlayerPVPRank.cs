/*
 * Protobuf message with a user's rank and maxRank as strings, plus an isRobot marker. Ranks
 * compare as text unless parsed, so "10" sorts before "9".
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerPVPRank
    {
        [ProtoMember(1)] public string isRobot { get; set; } = "";
        [ProtoMember(2)] public string maxRank { get; set; } = "";
        [ProtoMember(3)] public string rank { get; set; } = "";
        [ProtoMember(4)] public string userId { get; set; } = "";
    }
}
