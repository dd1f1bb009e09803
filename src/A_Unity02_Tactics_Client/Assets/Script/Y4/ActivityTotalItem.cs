/*
 * Protobuf-net contract of seven string fields, each empty until set; dayIndex and value are text
 * too, so callers parse them.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ActivityTotalItem
    {
        /// <summary>
        /// Tags 1 to 7 identify the fields on the wire, so changing them breaks reading of data
        /// already encoded.
        /// </summary>
        [ProtoMember(1)] public string activityTypeId { get; set; } = "";
        [ProtoMember(2)] public string dayIndex { get; set; } = "";
        [ProtoMember(3)] public string description { get; set; } = "";
        [ProtoMember(4)] public string name { get; set; } = "";
        [ProtoMember(5)] public string pid { get; set; } = "";
        [ProtoMember(6)] public string typeId { get; set; } = "";
        [ProtoMember(7)] public string value { get; set; } = "";
    }
}
