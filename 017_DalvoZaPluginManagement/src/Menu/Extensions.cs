/*
 * Searches a list of plugin menu items one by one and returns the first item whose Verb or Ordinal
 * matches the argument, or null when no item matches.
 */
using System.Collections.Generic;

namespace DalvoZa.PluginManagement.Menu
{
    public static class Extensions
    {
        /// <summary>
        /// Stops at the first match, so later items that share the same verb are never returned. A
        /// null list throws when the loop begins.
        /// </summary>
        public static PluginMenuItem SearchByVerb(this IList<PluginMenuItem> shellmenuitems, string verb)
        {
            PluginMenuItem item = null;
            foreach (var newItem in shellmenuitems)
            {
                if (newItem.Verb == verb)
                {
                    item = newItem;
                    break;
                }
            }
            return item;
        }

        public static PluginMenuItem SearchByOrdinal(this IList<PluginMenuItem> shellmenuitems, uint ordinal)
        {
            PluginMenuItem item = null;
            foreach (var newItem in shellmenuitems)
            {
                if (newItem.Ordinal == ordinal)
                {
                    item = newItem;
                    break;
                }
            }
            return item;
        }
    }
}
