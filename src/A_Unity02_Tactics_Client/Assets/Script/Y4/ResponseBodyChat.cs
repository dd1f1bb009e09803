/*
 * Protobuf reply holding a list of ChatMessage entries and an int flag, which reads 0 when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Y4
{
    [ProtoContract]
    public class ResponseBodyChat
    {
        [ProtoMember(1)] public List<ChatMessage> chatMessage { get; set; } = new List<ChatMessage>();
        [ProtoMember(2)] public int flag { get; set; }
    }
}
