using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Marks a string property or field whose value is meant to be trimmed. It is a marker only; no code
    /// reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class TrimAttribute : Attribute
    {
    }
}
