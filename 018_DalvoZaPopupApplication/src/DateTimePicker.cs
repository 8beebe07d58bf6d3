using System;
using System.Windows;
using System.Windows.Controls;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// A date picker whose Value carries a time of day too: picking another date keeps the time
    /// of the value set before (the iShip due date is a date and an hour).
    /// </summary>
    public class DateTimePicker : DatePicker
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public DateTimePicker()
        {
            SelectedDateChanged += (s, e) =>
            {
                DateTime? value = Value;
                DateTime? date = SelectedDate;
                if (date.HasValue && (!value.HasValue || value.Value.Date != date.Value.Date))
                {
                    Value = date.Value.Date + (value.HasValue ? value.Value.TimeOfDay : TimeSpan.Zero);
                }
                else if (!date.HasValue && value.HasValue)
                {
                    Value = null;
                }
            };
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateTimePicker picker = (DateTimePicker)d;
            DateTime? value = (DateTime?)e.NewValue;
            DateTime? date = value.HasValue ? value.Value.Date : (DateTime?)null;
            if (picker.SelectedDate != date)
            {
                picker.SelectedDate = date;
            }
        }
    }
}
