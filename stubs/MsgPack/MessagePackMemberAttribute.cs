// Stand-in for MsgPack.Cli's MsgPack.Serialization (not served): the member id attribute.
using System;

namespace MsgPack.Serialization
{
    /// <summary>
    /// Places a property or field at index Id of the packed array.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class MessagePackMemberAttribute : Attribute
    {
        public MessagePackMemberAttribute(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
