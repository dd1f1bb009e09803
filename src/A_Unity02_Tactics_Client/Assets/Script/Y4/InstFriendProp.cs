/*
 * Protobuf-net contract with one string count, todayGetPhyNum, empty until set.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstFriendProp
    {
        [ProtoMember(1)] public string todayGetPhyNum { get; set; } = "";
    }
}
