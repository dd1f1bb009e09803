/*
 * Protobuf-net contract of eight string fields, each empty until set; timeMillion and level stay
 * text, so readers parse them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ChatMessage
    {
        [ProtoMember(1)] public string chatMsg { get; set; } = "";
        [ProtoMember(2)] public string headPhotoId { get; set; } = "";
        [ProtoMember(3)] public string level { get; set; } = "";
        [ProtoMember(4)] public string playerName { get; set; } = "";
        [ProtoMember(5)] public string timeMillion { get; set; } = "";
        [ProtoMember(6)] public string userId { get; set; } = "";
        [ProtoMember(7)] public string vipId { get; set; } = "";
        /// <summary>
        /// Only the tag number fixes this field on the wire, so it must stay 8.
        /// </summary>
        [ProtoMember(8)] public string sendType { get; set; } = "";
    }
}
