/*
 * Protobuf message for sending one chat line. It holds chatMsg with its sendType, sender fields
 * (userId, playerName, level, headPhotoId, vipId), and targetUserId and bangPaiId. Its serverKey
 * is capitalised differently from RequestBody.serverkey, but only the tags matter on the wire.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class RequestBodyChat
    {
        [ProtoMember(1)] public string bangPaiId { get; set; } = "";
        [ProtoMember(2)] public string chatMsg { get; set; } = "";
        [ProtoMember(3)] public string headPhotoId { get; set; } = "";
        [ProtoMember(4)] public string level { get; set; } = "";
        [ProtoMember(5)] public string playerName { get; set; } = "";
        [ProtoMember(6)] public string sendType { get; set; } = "";
        [ProtoMember(7)] public string serverKey { get; set; } = "";
        [ProtoMember(8)] public string targetUserId { get; set; } = "";
        [ProtoMember(9)] public string userId { get; set; } = "";
        [ProtoMember(10)] public string vipId { get; set; } = "";
    }
}
