using System.ComponentModel;
using System.Windows;
using DalvoZa.DataCache;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// One department of the department filter: its check box (IsSelected) and whether the
    /// typed filter text lets it show (IsVisible).
    /// </summary>
    public class DepartmentDisplay : INotifyPropertyChanged
    {
        private bool _isSelected;
        private Visibility _isVisible = Visibility.Visible;

        public DepartmentDisplay(DepartmentInfo item)
        {
            Name = item.Name;
            _isSelected = item.IsSelected;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        public Visibility IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; OnPropertyChanged("IsVisible"); }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
