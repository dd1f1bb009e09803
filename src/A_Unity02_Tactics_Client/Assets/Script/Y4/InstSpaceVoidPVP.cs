/*
 * Protobuf message for one SpaceVoid PVP entry: userId, playerName, heroPhotoId and inLevel, each
 * a string that starts empty.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstSpaceVoidPVP
    {
        [ProtoMember(1)] public string heroPhotoId { get; set; } = "";
        [ProtoMember(2)] public string inLevel { get; set; } = "";
        [ProtoMember(3)] public string playerName { get; set; } = "";
        [ProtoMember(4)] public string userId { get; set; } = "";
    }
}
