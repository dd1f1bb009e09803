using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstSpaceVoidPVP
    {
        [ProtoMember(1)] public string heroPhotoId = "";
        [ProtoMember(2)] public string inLevel = "";
        [ProtoMember(3)] public string playerName = "";
        [ProtoMember(4)] public string userId = "";
    }
}
