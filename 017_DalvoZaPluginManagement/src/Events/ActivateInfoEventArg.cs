/*
 * Carries a window position and a topmost flag, fixed when the object is built, plus a
 * visibility-changed handler that can be set at any time afterwards.
 */
using System;
using System.Windows;

namespace DalvoZa.PluginManagement.Events
{
    public class ActivateInfoEventArg : 
        EventArgs
    {
        public ActivateInfoEventArg(double left, 
                                    double top, 
                                    bool topmost = false)
        {
            this.Left = left;
            this.Top = top;
            this.TopMost = topmost;
        }

        public double Left {get; private set;}

        public double Top {get; private set;}

        public bool TopMost {get; private set;}

        public DependencyPropertyChangedEventHandler VisibleChangedHandler { get; set; }
    }
}
