/*
 * Protobuf message for one shop slot: shopThingId with its shopType, indexOrder, isSale flag and
 * userId, plus a condition split into conditionTypeId, conditionObj and conditionValue. Every
 * field is a string, so the numeric ones must be parsed before use.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerShop
    {
        [ProtoMember(1)] public string conditionObj { get; set; } = "";
        [ProtoMember(2)] public string conditionTypeId { get; set; } = "";
        [ProtoMember(3)] public string conditionValue { get; set; } = "";
        [ProtoMember(4)] public string indexOrder { get; set; } = "";
        [ProtoMember(5)] public string isSale { get; set; } = "";
        [ProtoMember(6)] public string pid { get; set; } = "";
        [ProtoMember(7)] public string shopThingId { get; set; } = "";
        [ProtoMember(8)] public string shopType { get; set; } = "";
        [ProtoMember(9)] public string userId { get; set; } = "";
    }
}
