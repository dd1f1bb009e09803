/*
 * Protobuf message for one owned item: thingId, quality and type ids, pid, and a string count num.
 * EquipItem.GetState calls int.Parse on num, so an empty num throws there.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerThing
    {
        [ProtoMember(1)] public string num { get; set; } = "";
        [ProtoMember(2)] public string pid { get; set; } = "";
        [ProtoMember(3)] public string thingId { get; set; } = "";
        [ProtoMember(4)] public string thingQualityId { get; set; } = "";
        [ProtoMember(5)] public string thingTypeId { get; set; } = "";
    }
}
