// Stand-in for MsgPack.Cli's MsgPack.Serialization (not served): the serializer API that 001 calls,
// handing on to the served MessagePack package.
using System;
using System.IO;
using MessagePack;
using MessagePack.Resolvers;

namespace MsgPack.Serialization
{
    public interface IMessagePackSingleObjectSerializer
    {
        void Pack(Stream stream, object objectTree);
    }

    public static class MessagePackSerializer
    {
        /// <summary>
        /// Built-in types, enums (by value) and generic collections as MessagePack writes them;
        /// every other class through MemberIdResolver.
        /// </summary>
        internal static readonly MessagePackSerializerOptions Options = MessagePackSerializerOptions.Standard.WithResolver(
            CompositeResolver.Create(BuiltinResolver.Instance, DynamicEnumResolver.Instance, DynamicGenericResolver.Instance, MemberIdResolver.Instance));

        public static MessagePackSerializer<T> Get<T>()
        {
            return new MessagePackSerializer<T>();
        }

        public static IMessagePackSingleObjectSerializer Get(Type targetType)
        {
            return (IMessagePackSingleObjectSerializer)Activator.CreateInstance(typeof(MessagePackSerializer<>).MakeGenericType(targetType));
        }
    }

    public sealed class MessagePackSerializer<T> : IMessagePackSingleObjectSerializer
    {
        public void Pack(Stream stream, object objectTree)
        {
            global::MessagePack.MessagePackSerializer.Serialize(typeof(T), stream, objectTree, MessagePackSerializer.Options);
        }

        public T Unpack(Stream stream)
        {
            return (T)global::MessagePack.MessagePackSerializer.Deserialize(typeof(T), stream, MessagePackSerializer.Options);
        }
    }
}
