/*
 * Protobuf message for one entry keyed by pid and heroId, with four string counts: liLiangNum,
 * minJieNum, zhiliNum and restNum. Lists of these appear in PlayerPVPHeroInfo and ReponseBody.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstYellowPoint
    {
        [ProtoMember(1)] public string heroId { get; set; } = "";
        [ProtoMember(2)] public string liLiangNum { get; set; } = "";
        [ProtoMember(3)] public string minJieNum { get; set; } = "";
        [ProtoMember(4)] public string pid { get; set; } = "";
        [ProtoMember(5)] public string restNum { get; set; } = "";
        [ProtoMember(6)] public string zhiliNum { get; set; } = "";
    }
}
