/*
 * Selects templates for redirect routing lists, telling individual entries from group headings by
 * whether the routing item has a name.
 */
using System.Windows;
using System.Windows.Controls;

using DalvoZa.Data;

namespace DalvoZa.Popup.Application.DataTemplates
{
    internal class RedirectListDataTemplateSelector : DataTemplateSelector
    {
        private DataTemplate hisT;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement feContainer = container as FrameworkElement;
            if (feContainer != null && item != null)
            {
                RoutingItem rt = item as RoutingItem;
                if (rt != null)
                {
                    // A null Name marks a group entry; anything other than a RoutingItem, or a
                    // null item or container, yields null.
                    if (rt.Name != null)
                        return feContainer.FindResource("redirectRowTemplate") as DataTemplate;
                    else
                        return feContainer.FindResource("redirectGroupTemplate") as DataTemplate;
                }
            }
            return null;
        }
    }
}
