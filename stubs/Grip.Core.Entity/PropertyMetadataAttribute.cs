// Stand-in for Grip.Core.Entity.PropertyMetadataAttribute, an outside library that can't be had.
// Only the members 011's SortOrder names; compiled into DalvoZa.Common, whose ModuleType it carries.
using System;
using DalvoZa.Common;

namespace Grip.Core.Entity
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class PropertyMetadataAttribute : Attribute
    {
        public string DisplayText { get; set; }
        public string ResourceKey { get; set; }
        public ModuleType ModuleType { get; set; }
    }
}
