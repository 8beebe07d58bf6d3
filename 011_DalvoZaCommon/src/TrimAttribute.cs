using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Marks a string property whose value is meant to be trimmed. It is a marker only; no code
    /// reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class TrimAttribute : Attribute
    {
    }
}
