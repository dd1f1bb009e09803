/*
 * Protobuf message for one user's SpaceVoid PVE entry. It holds identity fields (userId,
 * playerName, playerLevel, headPhotoId) and three level markers: nowLevel, todayLevel and
 * maxLevel. All of them are strings.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstSpaceVoidPVE
    {
        [ProtoMember(1)] public string headPhotoId { get; set; } = "";
        [ProtoMember(2)] public string maxLevel { get; set; } = "";
        [ProtoMember(3)] public string nowLevel { get; set; } = "";
        [ProtoMember(4)] public string playerLevel { get; set; } = "";
        [ProtoMember(5)] public string playerName { get; set; } = "";
        [ProtoMember(6)] public string todayLevel { get; set; } = "";
        [ProtoMember(7)] public string userId { get; set; } = "";
    }
}
