/*
 * Protobuf message for one PVP team entry: user and robot ids, an isRobot marker, name, level,
 * head photo and teamFighting. All seven fields are strings that start empty, not null.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPVPTeam
    {
        [ProtoMember(1)] public string headPhotoId { get; set; } = "";
        [ProtoMember(2)] public string isRobot { get; set; } = "";
        [ProtoMember(3)] public string level { get; set; } = "";
        [ProtoMember(4)] public string name { get; set; } = "";
        [ProtoMember(5)] public string robotId { get; set; } = "";
        [ProtoMember(6)] public string teamFighting { get; set; } = "";
        [ProtoMember(7)] public string userId { get; set; } = "";
    }
}
