/*
 * Chooses row templates for a list that mixes favourite entries and billing field values, looked
 * up by key from the container's resources; listed entries of each type get their own template,
 * while unlisted ones of both types share one.
 */
using System.Windows;
using System.Windows.Controls;
using DalvoZa.DataCache;

namespace DalvoZa.Popup.Application.DataTemplates
{
    internal class HistoryListDataTemplateSelector : DataTemplateSelector
    {
        DataTemplate hisT;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement feContainer = container as FrameworkElement;
            if (feContainer != null && item != null)
            {
                // FavouriteDisplay is tested first; an item that is neither type gets null.
                var fdplst = item as FavouriteDisplay;
                if (fdplst != null)
                {
                    // FindResource searches from the container up to the application resources.
                    if (!fdplst.IsUnListed)
                        return feContainer.FindResource("historyRowTemplate") as DataTemplate;
                    else
                        return feContainer.FindResource("unlistedRowTemplate") as DataTemplate;
                }
                else
                {
                    var pvalue = item as PopupBillingFieldValue;
                    if (pvalue != null)
                    {
                        if (!pvalue.IsUnlisted)
                            return feContainer.FindResource("projectRowTemplate") as DataTemplate;
                        else
                            return feContainer.FindResource("unlistedRowTemplate") as DataTemplate;
                    }
                }
            }
            return null;
        }
    }
}
