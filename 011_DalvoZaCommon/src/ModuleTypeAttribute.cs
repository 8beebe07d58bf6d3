/*
 * Attribute that can be placed on a field more than once, pairing module and sub-module types with
 * display text and a resource key.
 */
using System;

namespace DalvoZa.Common
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
    public class ModuleTypeAttribute : Attribute
    {
        [Trim]
        public string DisplayText { get; set; }
        public ModuleType ModuleType { get; set; }
        public SubModuleType SubModuleType { get; set; }
        [Trim]
        public string ResourceKey { get; set; }
    }
}
