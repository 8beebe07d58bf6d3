// Stand-in for MsgPack.Cli's MsgPack.Serialization (not served): its object layout on the served MessagePack.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MessagePack;
using MessagePack.Formatters;

namespace MsgPack.Serialization
{
    /// <summary>
    /// Packs a class as an array: a member with [MessagePackMember(n)] sits at index n, unused
    /// indexes are nil. A class without such members packs its public read-write properties and
    /// public fields, ordered by name. Null packs as nil.
    /// </summary>
    internal sealed class MemberIdResolver : IFormatterResolver
    {
        public static readonly MemberIdResolver Instance = new MemberIdResolver();

        public IMessagePackFormatter<T> GetFormatter<T>()
        {
            return Cache<T>.Formatter;
        }

        private static class Cache<T>
        {
            public static readonly IMessagePackFormatter<T> Formatter =
                typeof(T).IsClass && !typeof(T).IsAbstract && typeof(T).GetConstructor(Type.EmptyTypes) != null
                    ? new MemberIdFormatter<T>() : null;
        }
    }

    internal sealed class MemberIdFormatter<T> : IMessagePackFormatter<T>
    {
        private readonly MemberInfo[] _slots;

        public MemberIdFormatter()
        {
            var members = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0)
                .Cast<MemberInfo>()
                .Concat(typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                .ToList();
            var withId = members.Where(m => m.IsDefined(typeof(MessagePackMemberAttribute), true)).ToList();
            if (withId.Count > 0)
            {
                var ids = withId.ToDictionary(m => m.GetCustomAttribute<MessagePackMemberAttribute>(true).Id);
                _slots = new MemberInfo[ids.Keys.Max() + 1];
                foreach (var pair in ids)
                    _slots[pair.Key] = pair.Value;
            }
            else
            {
                _slots = members.Where(m => !(m is PropertyInfo p) || (p.GetGetMethod() != null && p.GetSetMethod() != null))
                    .OrderBy(m => m.Name, StringComparer.Ordinal).ToArray();
            }
        }

        public void Serialize(ref MessagePackWriter writer, T value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }
            writer.WriteArrayHeader(_slots.Length);
            foreach (var member in _slots)
            {
                if (member == null)
                    writer.WriteNil();
                else
                    global::MessagePack.MessagePackSerializer.Serialize(MemberType(member), ref writer, GetValue(member, value), options);
            }
        }

        public T Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
                return default(T);
            T result = Activator.CreateInstance<T>();
            int count = reader.ReadArrayHeader();
            for (int i = 0; i < count; i++)
            {
                MemberInfo member = i < _slots.Length ? _slots[i] : null;
                if (member == null)
                {
                    reader.Skip();
                    continue;
                }
                object item = global::MessagePack.MessagePackSerializer.Deserialize(MemberType(member), ref reader, options);
                if (member is PropertyInfo property)
                    property.SetValue(result, item);
                else
                    ((FieldInfo)member).SetValue(result, item);
            }
            return result;
        }

        private static Type MemberType(MemberInfo member)
        {
            return member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
        }

        private static object GetValue(MemberInfo member, T value)
        {
            return member is PropertyInfo property ? property.GetValue(value) : ((FieldInfo)member).GetValue(value);
        }
    }
}
