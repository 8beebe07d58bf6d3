/*
 * Chooses the row template for activity list entries: externally shipped dispatches get their own
 * layout, and any other item gets the standard row.
 */
using System.Windows;
using System.Windows.Controls;
using DalvoZa.Data;

namespace DalvoZa.Popup.Application.DataTemplates
{
    internal class ActivityListDataTemplateSelector : DataTemplateSelector
    {
        DataTemplate hisT;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement feContainer = container as FrameworkElement;
            // With no container to search resources from, or no item, null lets WPF use its
            // default template.
            if (feContainer != null && item != null)
            {
                var dispatch = item as ActivityDispatch;
                if (dispatch != null && dispatch.State == ActivityState.shippedExternally)
                    return feContainer.FindResource("iShipActivityRowTemplate") as DataTemplate;
                else
                    return feContainer.FindResource("activityRowTemplate") as DataTemplate;
            }
            return null;
        }
    }
}
