/*
 * Protobuf message with a player's account-wide values, such as currencies, exp, level, vipId and
 * name. SelectLevel keeps one as GlobalDataManager.player and replaces it after a mop-up.
 */
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class InstPlayerTeam
    {
        [ProtoMember(1)] public string coin { get; set; } = "";
        [ProtoMember(2)] public string exp { get; set; } = "";
        [ProtoMember(3)] public string firstLoginTime { get; set; } = "";
        [ProtoMember(4)] public string gold { get; set; } = "";
        [ProtoMember(5)] public string headPhotoId { get; set; } = "";
        /// <summary>
        /// SelectLevel.LastFinish reads this with int.TryParse, so an empty or non-numeric value
        /// counts as 0 finished and only checkpoint ids up to 1 are open.
        /// </summary>
        [ProtoMember(6)] public string lastFinishCheckPointId { get; set; } = "";
        [ProtoMember(7)] public string level { get; set; } = "";
        [ProtoMember(8)] public string loginFlg { get; set; } = "";
        [ProtoMember(9)] public string magicPower { get; set; } = "";
        [ProtoMember(10)] public string name { get; set; } = "";
        /// <summary>
        /// SelectLevel.CanFight compares this with int.Parse, so an empty value throws
        /// FormatException there.
        /// </summary>
        [ProtoMember(11)] public string physical { get; set; } = "";
        [ProtoMember(12)] public string pvpMedal { get; set; } = "";
        [ProtoMember(13)] public string skillPoint { get; set; } = "";
        [ProtoMember(14)] public string teamFighting { get; set; } = "";
        [ProtoMember(15)] public string userId { get; set; } = "";
        [ProtoMember(16)] public string vipId { get; set; } = "";
    }
}
